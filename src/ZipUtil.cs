/*
 * Unpacks a downloaded zip (SharpZipLib) into a folder, keeping the entries' folders and overwriting files.
 * Runs on worker threads (the upgrade unpacks on the thread pool), so it touches no engine object.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

public static class ZipUtil
{
    /// <summary>
    /// Extracts every entry of zipPath under destDir (password: null or empty for none) and reports each file
    /// name to onEntry before writing it. False, with the reason in info, when the archive cannot be read or an
    /// entry would land outside destDir.
    /// </summary>
    public static bool Unpack(string zipPath, string destDir, string password, Action<string> onEntry, out string info)
    {
        info = string.Empty;
        if (!File.Exists(zipPath))
        {
            info = "Zip file not found: " + zipPath;
            return false;
        }
        try
        {
            string root = Path.GetFullPath(destDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            Directory.CreateDirectory(root);
            byte[] buffer = new byte[16384];
            using (ZipInputStream zip = new ZipInputStream(File.OpenRead(zipPath)))
            {
                if (!string.IsNullOrEmpty(password))
                {
                    zip.Password = password;
                }
                ZipEntry entry;
                while ((entry = zip.GetNextEntry()) != null)
                {
                    string target = Path.GetFullPath(Path.Combine(root, entry.Name.Replace('\\', '/')));
                    if (!target.StartsWith(root, StringComparison.Ordinal))
                    {
                        info = "Zip entry outside the target folder: " + entry.Name;
                        return false;
                    }
                    if (entry.IsDirectory)
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    if (!entry.IsFile)
                    {
                        continue;
                    }
                    if (onEntry != null)
                    {
                        onEntry(entry.Name);
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (FileStream output = File.Create(target))
                    {
                        int read;
                        while ((read = zip.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            output.Write(buffer, 0, read);
                        }
                    }
                }
            }
            info = "Unpacked " + zipPath + " to " + destDir;
            return true;
        }
        catch (Exception ex)
        {
            info = "Unpack failed: " + zipPath + ": " + ex.Message;
            return false;
        }
    }
}
