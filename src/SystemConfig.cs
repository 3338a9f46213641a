/*
 * The game's system settings: the "KEY=VALUE" file system_config.txt at the resource root (the downloaded copy
 * when there is one, since an update may replace it), read through LResources, so onLoaded runs on a later
 * frame. Keys: LOGIN_SERVER_IP, LOGIN_SERVER_PORT, RES_SERVER_IP, RES_SERVER_PORT, PRINT_DEBUG_LOG,
 * TARGET_FRAME_RATE, LOADING_UI_DELAY and NET_TIME_OUT (seconds); a missing or unreadable key keeps its default.
 * APPSTORE_OPEN_SHIELD is set at run time by the update check.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class SystemConfig
{
    public const string FILE_NAME = "system_config.txt";

    public static string LOGIN_SERVER_IP = "127.0.0.1";
    public static int LOGIN_SERVER_PORT = 9100;
    public static string RES_SERVER_IP = "127.0.0.1";
    public static int RES_SERVER_PORT = 9102;
    public static bool PRINT_DEBUG_LOG = true;
    public static int TARGET_FRAME_RATE = 30;
    public static float LOADING_UI_DELAY = 1f;
    public static float NET_TIME_OUT = 10f;
    public static bool APPSTORE_OPEN_SHIELD = false;

    public static Action onLoaded;

    public static void Load()
    {
        string url = ResPathManager.GetResPathAuto(string.Empty, FILE_NAME);
        LResources.GetInstance().ReqText(url, OnLoad, () =>
        {
            UpgradeTips.Instance.SetTips("加载 " + FILE_NAME + " 失败！" + url);
        }, null);
    }

    static void OnLoad(string text)
    {
        Debug.Log("SystemConfig : " + text);
        Dictionary<string, string> dic = new Dictionary<string, string>();
        FileTool.ParseKeyValueText(text, ref dic);
        LOGIN_SERVER_IP = GetString(dic, "LOGIN_SERVER_IP", LOGIN_SERVER_IP);
        LOGIN_SERVER_PORT = GetInt(dic, "LOGIN_SERVER_PORT", LOGIN_SERVER_PORT);
        RES_SERVER_IP = GetString(dic, "RES_SERVER_IP", RES_SERVER_IP);
        RES_SERVER_PORT = GetInt(dic, "RES_SERVER_PORT", RES_SERVER_PORT);
        PRINT_DEBUG_LOG = GetBool(dic, "PRINT_DEBUG_LOG", PRINT_DEBUG_LOG);
        TARGET_FRAME_RATE = GetInt(dic, "TARGET_FRAME_RATE", TARGET_FRAME_RATE);
        LOADING_UI_DELAY = GetFloat(dic, "LOADING_UI_DELAY", LOADING_UI_DELAY);
        NET_TIME_OUT = GetFloat(dic, "NET_TIME_OUT", NET_TIME_OUT);
        if (onLoaded != null)
        {
            onLoaded();
        }
    }

    static string GetString(Dictionary<string, string> dic, string key, string def)
    {
        string value;
        return dic.TryGetValue(key, out value) && value.Length > 0 ? value : def;
    }

    static int GetInt(Dictionary<string, string> dic, string key, int def)
    {
        string value;
        int result;
        return dic.TryGetValue(key, out value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : def;
    }

    static float GetFloat(Dictionary<string, string> dic, string key, float def)
    {
        string value;
        float result;
        return dic.TryGetValue(key, out value) && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : def;
    }

    // true/false, or a number (non-zero is true).
    static bool GetBool(Dictionary<string, string> dic, string key, bool def)
    {
        string value;
        if (!dic.TryGetValue(key, out value))
        {
            return def;
        }
        bool flag;
        if (bool.TryParse(value, out flag))
        {
            return flag;
        }
        int number;
        return int.TryParse(value, out number) ? number != 0 : def;
    }
}
