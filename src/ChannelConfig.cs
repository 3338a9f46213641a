/*
 * Loads a key-value text file into a static dictionary and exposes its CHANNEL_ID entry. Load
 * starts the request and OnLoad fills the table, then calls YiJieBridge when the id is 1 and fires
 * onLoaded otherwise.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ChannelConfig
{
    const string KEY_CHANNEL_ID = "CHANNEL_ID";

    static Dictionary<string, string> m_ConfigDic = new Dictionary<string, string>();

    public static int CHANNEL_ID
    {
        get
        {
            // A missing key reads as 0; a present but non-numeric value makes int.Parse throw.
            if (!m_ConfigDic.ContainsKey(KEY_CHANNEL_ID))
                return 0;
            return int.Parse(m_ConfigDic[KEY_CHANNEL_ID]);
        }
        set { m_ConfigDic[KEY_CHANNEL_ID] = value.ToString(); }
    }
    public static Action onLoaded;
    public static void Load()
    {
        LResources.GetInstance().ReqText(ResPathManager.GetInsideResPath(string.Empty, "channel_config.txt"), OnLoad, () => {
            UpgradeTips.Instance.SetTips("加载 channel_config.txt 失败！" + ResPathManager.GetResPathAuto(string.Empty, "channel_config.txt"));
        }, null);
    }

    static void OnLoad(string text)
    {
        Debug.Log("ChannelConfig : " + text);
        // Clearing first means a reload replaces every earlier entry instead of merging into it.
        m_ConfigDic.Clear();
        FileTool.ParseKeyValueText(text, ref m_ConfigDic);
        if (m_ConfigDic.ContainsKey(KEY_CHANNEL_ID) && m_ConfigDic[KEY_CHANNEL_ID].Equals(1.ToString()))
        {
            YiJieBridge.GetChannelId();
        }
        else
        {
            onLoaded();
        }
    }
}
