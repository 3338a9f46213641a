/*
 * The game's version state. version_config.txt ("KEY=VALUE": PACKAGE_VERSION, RES_VERSION, APPSTORE_VERSION) ships
 * at the package resource root; an update or the first-run copy puts a newer one into the local resource folder
 * (ResPathManager.ResDicCheckPath). zip_config.txt in that folder holds the 4 bytes of the int 1 once the first
 * resource zip is unpacked (the upgrade writes it). Everything is read through LResources, so onZipLoaded and
 * onLoaded run on a later frame.
 *   LoadFirstLoad: IsNeedLoadZip = zip_config.txt is missing or not 1.
 *   Load: PACKAGE_VERSION and APPSTORE_VERSION from the package; RES_VERSION from the local copy when there is one
 *   (else the package); IsNeedInitRes = the local copy is missing, belongs to another package version or is older
 *   than the package resources.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class VersionConfig
{
    public const string FILE_NAME = "version_config.txt";
    public const string ZIP_CONFIG_NAME = "zip_config.txt";

    public static int PACKAGE_VERSION = 0;
    public static int RES_VERSION = 0;
    public static string APPSTORE_VERSION = string.Empty;

    public static bool IsNeedLoadZip = false;
    public static bool IsNeedInitRes = false;

    public static Action onZipLoaded;
    public static Action onLoaded;

    public static void LoadFirstLoad()
    {
        // A missing file fails the request (after its retries): the zip is then needed.
        LResources.GetInstance().DownloadResource(ResPathManager.GetOutsideResPath(string.Empty, ZIP_CONFIG_NAME), OnZipConfig, delegate()
        {
            OnZipConfig(null);
        }, null);
    }

    static void OnZipConfig(byte[] bytes)
    {
        IsNeedLoadZip = bytes == null || bytes.Length < 4 || BitConverter.ToInt32(bytes, 0) != 1;
        Debug.Log("VersionConfig : first zip " + (IsNeedLoadZip ? "needed" : "already unpacked"));
        if (onZipLoaded != null)
        {
            onZipLoaded();
        }
    }

    public static void Load()
    {
        string url = ResPathManager.GetInsideResPath(string.Empty, FILE_NAME);
        LResources.GetInstance().ReqText(url, OnPackageLoad, () =>
        {
            UpgradeTips.Instance.SetTips("加载 " + FILE_NAME + " 失败！" + url);
        }, null);
    }

    static void OnPackageLoad(string text)
    {
        Dictionary<string, string> package = Parse(text);
        PACKAGE_VERSION = GetInt(package, "PACKAGE_VERSION");
        RES_VERSION = GetInt(package, "RES_VERSION");
        APPSTORE_VERSION = package.ContainsKey("APPSTORE_VERSION") ? package["APPSTORE_VERSION"] : string.Empty;

        string local = ResPathManager.GetOutsideResPath(string.Empty, FILE_NAME);
        if (local == ResPathManager.GetInsideResPath(string.Empty, FILE_NAME))
        {
            // The package folder is the local folder (desktop): nothing to copy.
            IsNeedInitRes = false;
            Finish();
        }
        else if (!FileTool.IsFileExist(ResPathManager.ResDicCheckPath + FILE_NAME))
        {
            IsNeedInitRes = true;
            Finish();
        }
        else
        {
            LResources.GetInstance().ReqText(local, OnLocalLoad, () =>
            {
                IsNeedInitRes = true;
                Finish();
            }, null);
        }
    }

    static void OnLocalLoad(string text)
    {
        Dictionary<string, string> local = Parse(text);
        int localPackage = GetInt(local, "PACKAGE_VERSION");
        int localRes = GetInt(local, "RES_VERSION");
        IsNeedInitRes = localPackage != PACKAGE_VERSION || localRes < RES_VERSION;
        if (!IsNeedInitRes)
        {
            RES_VERSION = localRes;
        }
        Finish();
    }

    static void Finish()
    {
        Debug.Log("VersionConfig : package " + PACKAGE_VERSION + ", resources " + RES_VERSION + (IsNeedInitRes ? ", local resources to initialise" : ""));
        if (onLoaded != null)
        {
            onLoaded();
        }
    }

    static Dictionary<string, string> Parse(string text)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        FileTool.ParseKeyValueText(text, ref dic);
        return dic;
    }

    static int GetInt(Dictionary<string, string> dic, string key)
    {
        string value;
        int result;
        return dic.TryGetValue(key, out value) && int.TryParse(value, out result) ? result : 0;
    }
}
