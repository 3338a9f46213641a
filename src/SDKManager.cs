/*
 * The game's side of the native SDK (channel sign-in, billing, device info, game-event reports): on this
 * desktop there is no SDK, so IsSDK stays false and the game takes its own login path. What the SDK would
 * answer comes back the way a native answer does: as a message to the receiver object named in InitSDK
 * ("GameComponents", whose GameApp hands it to the *Callback methods here). Device info is the machine's id; a
 * payment is always answered as not paid.
 */
using UnityEngine;

public class SDKManager
{
    public const string DEFAULT_RECEIVER = "GameComponents";

    private static SDKManager m_Instance;

    public bool IsSDK = false;              // a native SDK is present
    public bool IsInit = false;             // the SDK reported its initialisation
    public bool IsLogin = false;            // signed in through the SDK
    public bool IsGameLogout = false;       // the game itself asked for the logout
    public ChannelID ChannelId = ChannelID.DEBUG;
    public string LoginInfo = string.Empty; // the SDK's sign-in answer, sent to the login server
    public string DeviceInfo = string.Empty;

    private string m_ReceiverName = DEFAULT_RECEIVER;

    public static SDKManager GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new SDKManager();
        }
        return m_Instance;
    }

    /// <summary>
    /// Sends a native-style answer to the receiver object (method of GameApp taking the message).
    /// </summary>
    public void SendToGame(string method, string msg)
    {
        GameObject receiver = GameObject.Find(m_ReceiverName);
        if (receiver == null)
        {
            Debug.LogWarning("SDKManager: no receiver object " + m_ReceiverName + " for " + method);
            return;
        }
        receiver.SendMessage(method, msg, SendMessageOptions.DontRequireReceiver);
    }

    public void GetDeviceInfo()
    {
        SendToGame("GetDeviceInfoCallback", SystemInfo.deviceUniqueIdentifier);
    }

    public void GetDeviceInfoCallback(string msg)
    {
        DeviceInfo = msg ?? string.Empty;
    }

    public void InitSDK(ChannelID channelId, string receiverName)
    {
        ChannelId = channelId;
        if (!string.IsNullOrEmpty(receiverName))
        {
            m_ReceiverName = receiverName;
        }
        IsSDK = false;
        IsInit = false;
        Debuger.Log("SDKManager: channel " + channelId + ", no native SDK on this platform");
    }

    public void Login()
    {
        Debuger.LogWarning("SDKManager.Login: no native SDK, the game logs in by itself");
    }

    public void Logout()
    {
        IsGameLogout = true;
        IsLogin = false;
        LoginInfo = string.Empty;
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    public void SubmitGameInfo()
    {
        Debuger.Log("SDKManager.SubmitGameInfo: no native SDK to report to");
    }

    public void LevelUp()
    {
        Debuger.Log("SDKManager.LevelUp: no native SDK to report to");
    }

    // "0": the resource update starts, "1": it is done.
    public void UpgradeRes(string state)
    {
        Debuger.Log("SDKManager.UpgradeRes " + state + ": no native SDK to report to");
    }

    // === answers of the native SDK (through GameApp) ===

    public void Android_InitCallback(string msg)
    {
        IsInit = true;
    }

    public void Android_LoginCallback(string msg)
    {
        OnLogin(msg);
    }

    public void Android_LogoutCallback(string msg)
    {
        OnLogout();
    }

    public void Android_PayCallback(string msg)
    {
        OnPay(msg);
    }

    public void YiJieSDK_InitCallback(string msg)
    {
        IsInit = true;
    }

    // The channel the YiJie SDK runs under: it becomes the game's channel, then the start-up goes on.
    public void YiJieSDK_ChannelIdCallback(string msg)
    {
        int id;
        if (int.TryParse(msg, out id))
        {
            ChannelConfig.CHANNEL_ID = id;
        }
        if (ChannelConfig.onLoaded != null)
        {
            ChannelConfig.onLoaded();
        }
    }

    public void YiJieSDK_LoginCallback(string msg)
    {
        OnLogin(msg);
    }

    public void YiJieSDK_PayCallback(string msg)
    {
        OnPay(msg);
    }

    public void YiJieSDK_ExitCallback(string msg)
    {
        Application.Quit();
    }

    public void iOS_InitCallback()
    {
        IsInit = true;
    }

    public void iOS_LoginCallback(string msg)
    {
        OnLogin(msg);
    }

    public void iOS_LogoutCallback()
    {
        OnLogout();
    }

    public void iOS_PayCallback(string msg)
    {
        OnPay(msg);
    }

    public void AppstoreOrderFormVerify(string msg)
    {
        OnPay(msg);
    }

    private void OnLogin(string msg)
    {
        IsLogin = !string.IsNullOrEmpty(msg);
        LoginInfo = msg ?? string.Empty;
        IsGameLogout = false;
    }

    private void OnLogout()
    {
        IsLogin = false;
        LoginInfo = string.Empty;
    }

    private void OnPay(string msg)
    {
        Debuger.LogWarning("SDKManager: payment not made (" + msg + ")");
    }
}
