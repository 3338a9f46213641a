using UnityEngine;

public class LoginModel
{
    private const string fileName = "test";
    private const string KEY_MANUAL_NAME = "name";
    private const string KEY_MANUAL_PSD = "password";
    private const string KEY_AUTO_NAME = "aName";
    private const string KEY_AUTO_PASSWORD = "aPassword";
    private string mName; // manual
    private string mPassword;// manual
    private string aName;// auto
    private string aPassword;

    private bool isFirst;
    private bool isGuest;

    private LoginModel()
    {
        mName = PlayerPrefs.GetString(KEY_MANUAL_NAME, string.Empty);
        mPassword = PlayerPrefs.GetString(KEY_MANUAL_PSD);
        aName = PlayerPrefs.GetString(KEY_AUTO_NAME, string.Empty);
        aPassword = PlayerPrefs.GetString(KEY_AUTO_PASSWORD);

        isFirst = mName == string.Empty && aName == string.Empty;
        isGuest = mName == string.Empty ? true : false;
    }

    private static LoginModel mInstance = null;
    public static LoginModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new LoginModel();
        }
        return mInstance;
    }

    public void InitData()
    {

    }

    public void SetNamePassword(string name, string password)
    {
        PlayerPrefs.SetString(KEY_MANUAL_NAME, name);
        PlayerPrefs.SetString(KEY_MANUAL_PSD, password);
        mName = name;
        mPassword = password;
        isFirst = false;
        isGuest = false;
    }

    public void SetAuto(string name, string password)
    {
        PlayerPrefs.SetString(KEY_AUTO_NAME, name);
        PlayerPrefs.SetString(KEY_AUTO_PASSWORD, password);
        aName = name;
        aPassword = password;
        isFirst = false;
        isGuest = true;
    }

    public bool IsFirstPlay()
    {
        return isFirst;
    }

    public bool IsGuestPlay()
    {
        return isGuest;
    }

    public string GetName()
    {
        return mName;
    }

    public string GetPassword()
    {
        return mPassword;
    }

    public string GetGuestName()
    {
        return aName;
    }

    public string GetGuestPassword()
    {
        return aPassword;
    }

    public string GetUA()
    {
        string ua = "Model:" + SystemInfo.deviceModel + 
            "#System:" + SystemInfo.operatingSystem + 
            "#MemorySize:" + SystemInfo.systemMemorySize +
            "#DeviceInfo:" + SDKManager.GetInstance().DeviceInfo;
        return ua;
    }

    public int GetChannelID()
    {
        return ChannelConfig.CHANNEL_ID;
    }

    public byte GetVersion()
    {
        return 0;
    }

    public byte GetSDK()
    {
        return 0;
    }

    public byte GetRegType()
    {
        return 1; // 普通账号密码模式
    }

    public Packet GetKeyBytes()
    {
        Packet p = new Packet();
        p.BeginPacket(int.Parse("18"));
        p.writeString(ServerListModel.GetInstance().GetKey());
        p.EndPacket();
        return p;
    }
}
