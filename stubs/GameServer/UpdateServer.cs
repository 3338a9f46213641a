// Stand-in for the game's servers: the resource-update HTTP server (UpgradeManager's queries), on 127.0.0.1,
// answering from a folder:
//   version.txt           the resource version (first line); the client's RES_VERSION equal to it = no update
//   app_version.txt       optional: the package version; a second line may give the package download URL
//   res1/manifest2.txt    "path:version" lines, and res1/<path> the files (also res1/firstZip1.zip)
// Pages (any *.jsp name works the same way; ResPathManager always asks the android ones):
//   /app_android.jsp?version=V&unionid=C       -> <update isUpdate="true|false"><file url="package URL"/></update>
//   /resource_android.jsp?version=V&unionid=C  -> <update isUpdate=".." serverVersion=".." appstoreVer="..">
//                                                  <file url="http://127.0.0.1:port/"/></update>  (client adds res1/)
//   /res1/<path>                               -> the file
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;

namespace GameServer
{
    public class UpdateServer
    {
        private readonly string m_Folder;
        private readonly string m_Base;
        private readonly HttpListener m_Listener = new HttpListener();

        public UpdateServer(int port, string folder)
        {
            m_Folder = Path.GetFullPath(folder);
            m_Base = "http://127.0.0.1:" + port + "/";
            m_Listener.Prefixes.Add(m_Base);
        }

        public void Start()
        {
            m_Listener.Start();
            Thread t = new Thread(() =>
            {
                while (m_Listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try
                    {
                        ctx = m_Listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    ThreadPool.QueueUserWorkItem(o => Answer(ctx));
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>First line of a file in the folder, or null.</summary>
        private string ReadLine(string name, int line)
        {
            string path = Path.Combine(m_Folder, name);
            if (!File.Exists(path))
            {
                return null;
            }
            string[] lines = File.ReadAllLines(path);
            return lines.Length > line ? lines[line].Trim() : null;
        }

        private void Answer(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            string version = (ctx.Request.QueryString["version"] ?? string.Empty).Trim();
            int status = 200;
            byte[] body;
            string type = "text/xml; charset=utf-8";
            string note;
            try
            {
                if (path.EndsWith(".jsp") && path.Contains("app_"))
                {
                    string server = ReadLine("app_version.txt", 0);
                    bool update = server != null && server != version;
                    string url = ReadLine("app_version.txt", 1) ?? m_Base + "app/";
                    body = Xml("<update isUpdate=\"" + (update ? "true" : "false") + "\"><file url=\"" + Esc(url) + "\"/></update>");
                    note = "app version " + version + " / " + (server ?? "(none)") + " -> " + (update ? "update" : "no update");
                }
                else if (path.EndsWith(".jsp"))
                {
                    string server = ReadLine("version.txt", 0);
                    bool update = server != null && server != version;
                    string appstore = ReadLine("app_version.txt", 0) ?? string.Empty;
                    body = Xml("<update isUpdate=\"" + (update ? "true" : "false") + "\" serverVersion=\"" + Esc(server ?? version)
                        + "\" appstoreVer=\"" + Esc(appstore) + "\"><file url=\"" + Esc(m_Base) + "\"/></update>");
                    note = "resource version " + version + " / " + (server ?? "(none)") + " -> " + (update ? "update" : "no update");
                }
                else
                {
                    string rel = Uri.UnescapeDataString(path.TrimStart('/'));
                    string full = Path.GetFullPath(Path.Combine(m_Folder, rel));
                    if (rel.StartsWith("res1/") && full.StartsWith(m_Folder + Path.DirectorySeparatorChar) && File.Exists(full))
                    {
                        body = File.ReadAllBytes(full);
                        type = "application/octet-stream";
                        note = body.Length + " bytes";
                    }
                    else
                    {
                        status = 404;
                        body = Encoding.UTF8.GetBytes("not found");
                        type = "text/plain";
                        note = "not found";
                    }
                }
            }
            catch (Exception e)
            {
                status = 500;
                body = Encoding.UTF8.GetBytes(e.Message);
                type = "text/plain";
                note = "error " + e.Message;
            }
            Log.Line("[http] " + ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery + " -> " + status + " " + note);
            try
            {
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = type;
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
            catch (Exception)
            {
            }
        }

        private static byte[] Xml(string text)
        {
            return Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + text);
        }

        private static string Esc(string s)
        {
            return SecurityElement.Escape(s);
        }
    }
}
