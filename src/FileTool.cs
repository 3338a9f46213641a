/*
 * The game's small file helpers: folders made on demand, "KEY=VALUE" config text read into a dictionary
 * (blank lines and lines starting with '#' or "//" are skipped, keys and values trimmed, a later key wins),
 * a file test and a file listing with full paths.
 */
using System.Collections.Generic;
using System.IO;

public static class FileTool
{
    /// <summary>
    /// Creates the folder (and its parents) when it does not exist yet.
    /// </summary>
    public static void CreateDirectory(string path)
    {
        if (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
    }

    /// <summary>
    /// Adds every "KEY=VALUE" line of the text to dic.
    /// </summary>
    public static void ParseKeyValueText(string text, ref Dictionary<string, string> dic)
    {
        if (dic == null)
        {
            dic = new Dictionary<string, string>();
        }
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        StringReader reader = new StringReader(text);
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            line = line.Trim().TrimStart('\uFEFF');
            if (line.Length == 0 || line.StartsWith("#") || line.StartsWith("//"))
            {
                continue;
            }
            int eq = line.IndexOf('=');
            if (eq <= 0)
            {
                continue;
            }
            dic[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
        }
    }

    public static bool IsFileExist(string path)
    {
        return !string.IsNullOrEmpty(path) && File.Exists(path);
    }

    /// <summary>
    /// Appends the full path of every file in the folder (and, when recursive, in its sub-folders) to fullPaths.
    /// </summary>
    public static void GetFiles(DirectoryInfo folder, ref List<string> fullPaths, bool recursive)
    {
        if (fullPaths == null)
        {
            fullPaths = new List<string>();
        }
        if (folder == null || !folder.Exists)
        {
            return;
        }
        foreach (FileInfo file in folder.GetFiles())
        {
            fullPaths.Add(file.FullName);
        }
        if (recursive)
        {
            foreach (DirectoryInfo sub in folder.GetDirectories())
            {
                GetFiles(sub, ref fullPaths, true);
            }
        }
    }
}
