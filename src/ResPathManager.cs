/*
 * Works out where resources live on each platform and keeps a static index of which files exist in
 * the writable copy. Init creates the folder tree under persistentDataPath and chooses the
 * packaged root, the persistent root and the plain folder used for scanning. It then registers one
 * file set per type folder and fills them through RefreshResDic. GetResPathAuto uses that index to
 * prefer the persistent root and otherwise falls back to the packaged root. LoadFilePaths reads
 * the manifest text, and OnLoaded parses it into UpgradeFileInfo entries for the static
 * onFilesLoaded handler.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ResPathManager
{

    /// <summary>
    /// Every folder constant ends in "/" so that root + folder + file name joins without extra
    /// separators.
    /// </summary>
    public static string ModelPath = "model/";
    public static string BattleEffectPath = "battleEffect/";
    public static string UiEffectPath = "uiEffect/" ;
    public static string AudioPath = "audio/";
    public static string SpinePath = "spine/";
    public static string ShaderPath = "shader/" ;
    public static string UiResPath = "uiRes/";
    public static string UiPath = "ui/" ;
    public static string UiAtlasPath = "uiAtlas/" ;
    public static string TextPath = "text/" ;
    public static string ConfigPath = "config/";
    public static string UiTexturePath = "uiTexture/" ;
    public static string BattleTexturePath = "battleTexture/" ;

    public delegate void OnFilesLoaded(List<UpgradeFileInfo> infos);
    /// <summary>
    /// OnLoaded calls whatever handler is stored here, so it must be set before the manifest text
    /// arrives.
    /// </summary>
    public static OnFilesLoaded onFilesLoaded;

    public static string QueryPackageUpgradeInfoURL;
    public static string QueryIncrementUpgradeInfoURL;
    public static string ServerResourcesRootURL;
    public static string ResPackageRootPath;
    public static string ResPersistentRootPath;

    public static string ResDicCheckPath;

    /// <summary>
    /// True only on the desktop and editor platforms, where the packaged and persistent roots are
    /// the same streaming assets folder.
    /// </summary>
    public static bool StreamingPathLoad = false;

    /// <summary>
    /// Outer key is a type folder (empty string for the root), inner keys are file names; the int
    /// is always 1, so each inner dictionary acts as a set.
    /// </summary>
    private static Dictionary<string, Dictionary<string,int>> ResDic = new Dictionary<string, Dictionary<string, int>>();

    public static void InitUpgradeInfoURL()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (ChannelConfig.CHANNEL_ID == (int)ChannelID.VIET_SEA)
            {
                QueryPackageUpgradeInfoURL = "http://203.0.113.10:30000/app_android.jsp";
                QueryIncrementUpgradeInfoURL = "http://203.0.113.10:30000/resource_android.jsp";
            }
            else
            {
                QueryPackageUpgradeInfoURL =  "http://" + SystemConfig.RES_SERVER_IP + ":" + SystemConfig.RES_SERVER_PORT + "/app_android.jsp";
                QueryIncrementUpgradeInfoURL = "http://" + SystemConfig.RES_SERVER_IP + ":" + SystemConfig.RES_SERVER_PORT + "/resource_android.jsp";
            }
        }
        else
        {
            if (ChannelConfig.CHANNEL_ID == (int)ChannelID.VIET_SEA)
            {
                QueryPackageUpgradeInfoURL = "http://203.0.113.10:30000/app_ios.jsp";
                QueryIncrementUpgradeInfoURL = "http://203.0.113.10:30000/resource_ios.jsp";
            }
            else
            {
                QueryPackageUpgradeInfoURL = "http://" + SystemConfig.RES_SERVER_IP + ":" + SystemConfig.RES_SERVER_PORT + "/app_ios.jsp";
                QueryIncrementUpgradeInfoURL = "http://" + SystemConfig.RES_SERVER_IP + ":" + SystemConfig.RES_SERVER_PORT + "/resource_ios.jsp";
            }
        }

       QueryPackageUpgradeInfoURL = "http://" + SystemConfig.RES_SERVER_IP + ":" + SystemConfig.RES_SERVER_PORT + "/app_android.jsp";
       QueryIncrementUpgradeInfoURL = "http://" + SystemConfig.RES_SERVER_IP + ":" + SystemConfig.RES_SERVER_PORT + "/resource_android.jsp";
    }

    /// <summary>
    /// Creates the res root plus all 13 type folders in persistent storage.
    /// </summary>
    private static void InitPersistentFolder()
    {
        string resRoot = Application.persistentDataPath + "/res/";
        FileTool.CreateDirectory(resRoot);
        FileTool.CreateDirectory(resRoot + AudioPath);
        FileTool.CreateDirectory(resRoot + BattleEffectPath);
        FileTool.CreateDirectory(resRoot + ConfigPath);
        FileTool.CreateDirectory(resRoot + ModelPath);
        FileTool.CreateDirectory(resRoot + ShaderPath);
        FileTool.CreateDirectory(resRoot + SpinePath);
        FileTool.CreateDirectory(resRoot + TextPath);
        FileTool.CreateDirectory(resRoot + UiEffectPath);
        FileTool.CreateDirectory(resRoot + UiPath);
        FileTool.CreateDirectory(resRoot + UiResPath);
        FileTool.CreateDirectory(resRoot + UiAtlasPath);
        FileTool.CreateDirectory(resRoot + UiTexturePath);
        FileTool.CreateDirectory(resRoot + BattleTexturePath);
    }

    public static void Init()
    {
        InitPersistentFolder();
        // Platforms not listed here leave both roots and ResDicCheckPath unassigned.
        switch (Application.platform)
        {
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.OSXPlayer:
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.OSXWebPlayer:
            case RuntimePlatform.WindowsWebPlayer:
            case RuntimePlatform.WindowsEditor:
            case RuntimePlatform.LinuxPlayer:
                // Both roots point at the same folder, so GetResPathAuto returns the same path
                // whichever branch it takes.
                ResPackageRootPath = "file:///" + Application.streamingAssetsPath + "/res/";
                ResPersistentRootPath = "file:///" + Application.streamingAssetsPath + "/res/";
                ResDicCheckPath = Application.streamingAssetsPath + "/res/";
                StreamingPathLoad = true;
                break;
            case RuntimePlatform.IPhonePlayer:
                ResPackageRootPath = "file:///" + Application.dataPath + "/Raw/res/";
                ResPersistentRootPath = "file:///" + Application.persistentDataPath + "/res/";
                ResDicCheckPath = Application.persistentDataPath + "/res/";
                StreamingPathLoad = false;
                break;
            case RuntimePlatform.Android:
                // On Android the packaged files are read through a jar:file URL into the APK's
                // assets folder.
                ResPackageRootPath = "jar:file://" + Application.dataPath + "!/assets/res/";
                ResPersistentRootPath = "file:///" + Application.persistentDataPath + "/res/";
                ResDicCheckPath = Application.persistentDataPath + "/res/";
                StreamingPathLoad = false;
                break;
        }
        // Dictionary.Add throws if the key already exists, so Init can run only once per process.
        ResDic.Add(string.Empty, new Dictionary<string, int>());
        ResDic.Add(ResPathManager.AudioPath,new Dictionary<string, int>());
        ResDic.Add(ResPathManager.BattleEffectPath, new Dictionary<string, int>());
        ResDic.Add(ResPathManager.ConfigPath, new Dictionary<string, int>());
        ResDic.Add(ResPathManager.ModelPath, new Dictionary<string, int>());
        ResDic.Add(ResPathManager.ShaderPath, new Dictionary<string, int>());
        ResDic.Add(ResPathManager.SpinePath, new Dictionary<string, int>());
        ResDic.Add(ResPathManager.TextPath, new Dictionary<string, int>());
        ResDic.Add(ResPathManager.UiEffectPath, new Dictionary<string, int>());
        ResDic.Add(ResPathManager.UiPath, new Dictionary<string, int>());
        ResDic.Add(ResPathManager.UiResPath, new Dictionary<string, int>());
        ResDic.Add(ResPathManager.UiAtlasPath, new Dictionary<string, int>());
        ResDic.Add(ResPathManager.UiTexturePath, new Dictionary<string, int>());
        ResDic.Add(ResPathManager.BattleTexturePath, new Dictionary<string, int>());

        RefreshResDic();
    }

    /// <summary>
    /// Only adds names and never removes any, so a file deleted after a scan stays indexed. Folders
    /// that do not exist are skipped, leaving their set unchanged.
    /// </summary>
    public static void RefreshResDic()
    {
        Debug.Log("更新资源目录");
        foreach (KeyValuePair<string, Dictionary<string,int>> pair in ResDic)
        {
            DirectoryInfo info = new DirectoryInfo(ResDicCheckPath + pair.Key);
            if (info.Exists)
            {
                FileInfo[] fileInfos = info.GetFiles();
                foreach (FileInfo fileInfo in fileInfos)
                {
                    // Any name containing ".meta" is skipped, including ones where it appears
                    // mid-name, and the ContainsKey check stops a rescan from throwing on names
                    // already added.
                    if (!pair.Value.ContainsKey(fileInfo.Name) && !fileInfo.Name.Contains(".meta"))
                    {
                        pair.Value.Add(fileInfo.Name,1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// E.g. typeFolder "config/" and resName "AtlasConfig.txt" give the persistent root +
    /// "config/AtlasConfig.txt" if the index lists it. typeFolder must be one of the keys
    /// registered in Init, or the indexer throws KeyNotFoundException.
    /// </summary>
    public static string GetResPathAuto(string typeFolder, string resName)
    {
        if (ResDic[typeFolder].ContainsKey(resName))
        {
            return ResPersistentRootPath + typeFolder + resName;
        }
        else
        {
            return ResPackageRootPath + typeFolder + resName;
        }
    }

    public static string GetInsideResPath(string typeFolder, string resName)
    {
        return ResPackageRootPath + typeFolder + resName;
    }

    public static string GetOutsideResPath(string typeFolder, string resName)
    {
        return ResPersistentRootPath + typeFolder + resName;
    }

    /// <summary>
    /// Returns the live inner set, not a copy, so a later RefreshResDic shows through to callers
    /// holding it. Path must match a registered key, trailing slash included.
    /// </summary>
    public static Dictionary<string,int> GetAllFileByPath(string Path)
    {
        return ResDic[Path];
    }

    public static void LoadFilePaths()
    {
        // The manifest itself is resolved with GetResPathAuto, so a persistent copy wins over the
        // packaged one. On failure only a tip is shown and onFilesLoaded is not called.
        LResources.GetInstance().ReqText(GetResPathAuto(string.Empty, "manifest2.txt"), OnLoaded, delegate()
        {
            UpgradeTips.Instance.SetTips("Fail to load the list information!");
        }, null);
    }

    public static void OnLoaded(string text)
    {
        // Null or empty text returns without calling onFilesLoaded, so a waiting handler never
        // runs.
        if (text == null || text == string.Empty)
        {
            return;
        }
        List<UpgradeFileInfo> infos = new List<UpgradeFileInfo>();
        StringReader sr = new StringReader(text);
        string readStr;
        while ((readStr = sr.ReadLine()) != null)
        {
            // Each line is cut at its first ':', e.g. "ui/main.ab:123" gives path "ui/main.ab",
            // which splits into folder "ui" and name "main.ab".
            string path = readStr.Split(':')[0];
            string[] split = path.Split('/');
            // Paths with no slash, or with more than one, keep the whole path as the file name
            // with an empty type folder.
            if (split.Length == 2)
            {
                // The URL always uses the packaged root, whether or not a persistent copy exists.
                infos.Add(new UpgradeFileInfo(split[1], ResPackageRootPath + path, split[0]));
            }
            else
            {
                infos.Add(new UpgradeFileInfo(path, ResPackageRootPath + path, string.Empty));
            }
        }
        onFilesLoaded(infos);
    }
}
