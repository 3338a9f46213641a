// Stand-in for the engine's WWW (headless): fetches file://, jar:file://<zip>!/<entry> and http(s):// for real on
// a background task; a coroutine that yields it waits until it is done. assetBundle reads the bundle text form
// (see AssetBundle.cs).
using System;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        /// <summary>
        /// Every HTTP fetch in this stub fails after 30 seconds with the client's timeout message,
        /// since that cancellation is not the one Dispose requests; Unity's WWW sets no such limit.
        /// </summary>
        private static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private readonly CancellationTokenSource cancel = new CancellationTokenSource();
        private byte[] data;
        private string err;
        private float prog;
        private volatile bool done;
        private AssetBundle bundle;
        private bool bundleRead;

        public WWW(string url)
        {
            this.url = url;
            Task.Run(() => Fetch());
        }

        public string url { get; private set; }
        public float progress { get { return done ? 1f : prog; } }
        public override bool keepWaiting { get { return !done; } }

        // Null on success; otherwise what went wrong. Empty until done.
        public string error { get { return done ? err : null; } }

        public byte[] bytes { get { return done && data != null ? data : new byte[0]; } }

        public string text { get { return done && data != null ? TextFormat.Decode(data) : ""; } }

        // The bundle in the downloaded text; null when it is none. Read once.
        public AssetBundle assetBundle
        {
            get
            {
                if (!done || data == null)
                {
                    return null;
                }
                if (!bundleRead)
                {
                    bundleRead = true;
                    string path = url;
                    int q = path.IndexOfAny(new char[] { '?', '#' });
                    path = q >= 0 ? path.Substring(0, q) : path;
                    bundle = AssetBundle.Parse(TextFormat.BareName(path), data);
                }
                return bundle;
            }
        }

        public void Dispose()
        {
            cancel.Cancel();
            data = null;
            bundle = null;
        }

        private void Fetch()
        {
            try
            {
                if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
                    || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    FetchHttp();
                }
                else if (url.StartsWith("jar:file://", StringComparison.OrdinalIgnoreCase))
                {
                    FetchJar(url.Substring("jar:file://".Length));
                }
                else if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                {
                    string path = LocalPath(url.Substring("file://".Length));
                    if (File.Exists(path))
                    {
                        data = File.ReadAllBytes(path);
                    }
                    else
                    {
                        err = "Couldn't open file " + path;
                    }
                }
                else
                {
                    err = "Unsupported URL: " + url;
                }
            }
            catch (Exception ex)
            {
                Exception b = ex.GetBaseException();
                err = b is OperationCanceledException && cancel.IsCancellationRequested ? "Aborted" : b.Message;
            }
            if (err != null)
            {
                data = null;
            }
            done = true;
        }

        // "file:///" + "/abs/path" gives several slashes; "file:///C:/x" a drive path.
        private static string LocalPath(string rest)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return rest.TrimStart('/');
            }
            return "/" + rest.TrimStart('/');
        }

        private void FetchJar(string rest)
        {
            int bang = rest.IndexOf('!');
            if (bang < 0)
            {
                err = "Malformed jar URL: " + url;
                return;
            }
            string archive = LocalPath(rest.Substring(0, bang));
            string entry = rest.Substring(bang + 1).TrimStart('/');
            if (!File.Exists(archive))
            {
                err = "Couldn't open file " + archive;
                return;
            }
            using (ZipArchive zip = ZipFile.OpenRead(archive))
            {
                ZipArchiveEntry e = zip.GetEntry(entry);
                if (e == null)
                {
                    err = "Couldn't open file " + entry + " in " + archive;
                    return;
                }
                using (Stream s = e.Open())
                using (MemoryStream ms = new MemoryStream())
                {
                    s.CopyTo(ms);
                    data = ms.ToArray();
                }
            }
        }

        private void FetchHttp()
        {
            using (HttpResponseMessage resp = http.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, cancel.Token).Result)
            {
                long total = resp.Content.Headers.ContentLength ?? -1;
                using (Stream s = resp.Content.ReadAsStreamAsync().Result)
                using (MemoryStream ms = new MemoryStream())
                {
                    byte[] buf = new byte[16384];
                    int n;
                    while ((n = s.ReadAsync(buf, 0, buf.Length, cancel.Token).Result) > 0)
                    {
                        ms.Write(buf, 0, n);
                        if (total > 0)
                        {
                            prog = Math.Min(0.99f, (float)ms.Length / total);
                        }
                    }
                    data = ms.ToArray();
                }
                if (!resp.IsSuccessStatusCode)
                {
                    err = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
            }
        }
    }
}
