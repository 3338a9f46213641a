/*
 * Settings screen view that keeps IsDestroy false. It gives Lua helpers for pausing and resuming
 * audio, for the last server's id and name, and for the leader's card count.
 */
using UnityEngine;
using LuaInterface;
using Zenvalor;
using Audio;

public class SystemSettingManager : BaseUIView
{
    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }

    public void musicPause()
    {
        Audio.AudioManager.Pause();
    }

    public void musicUnPause()
    {
        AudioManager.Unpause();
    }

    /// <summary>
    /// Both server helpers read ServerListModel's last server each time they are called, so they
    /// reflect the most recent choice.
    /// </summary>
    public int GetServerId()
    {
        return ServerListModel.GetInstance().GetLastServer().servId;
    }

    public string GetServerName()
    {
        return ServerListModel.GetInstance().GetLastServer().servName;
    }

    public int GetCardCount()
    {
        return Leader.Instance.CardList.Count;
    }
}
