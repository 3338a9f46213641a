/*
 * Holds one file taking part in an upgrade: its name, type folder, URL, size and version.
 */
using UnityEngine;

public class UpgradeFileInfo 
{
    public string FileName;
    public string TypeFolder;
    public int FileSize;
    public string URL;
    public string Version;

    public UpgradeFileInfo()
    {
        
    }

    /// <summary>
    /// Size defaults to 0 and version to "-1"; ResPathManager.OnLoaded passes only name, URL and
    /// folder.
    /// </summary>
    public UpgradeFileInfo(string fileName, string url, string typeFolder, int fileSize = 0, string version = "-1")
    {
        this.FileName = fileName;
        this.TypeFolder = typeFolder;
        this.FileSize = fileSize;
        this.URL = url;
        this.Version = version;
    }
}
