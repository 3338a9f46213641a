/*
 * Keeps two stored credential pairs, a manual account and an auto (guest) one. Both are read from
 * PlayerPrefs once, when the singleton is built, and SetNamePassword and SetAuto write them
 * through. isFirst and isGuest are derived at load time and overwritten by those setters. The
 * class also supplies fixed client values and builds the key packet sent after login.
 */
using UnityEngine;

public class LoginModel
{
    private const string fileName = "test";
    private const string KEY_MANUAL_NAME = "name";
    private const string KEY_MANUAL_PSD = "password";
    private const string KEY_AUTO_NAME = "aName";
    private const string KEY_AUTO_PASSWORD = "aPassword";
    private string manualName; // manual
    private string manualPassword;// manual
    private string autoName;// auto
    private string autoPassword;

    private bool isFirst;
    private bool isGuest;

    private LoginModel()
    {
        manualName = PlayerPrefs.GetString(KEY_MANUAL_NAME, string.Empty);
        manualPassword = PlayerPrefs.GetString(KEY_MANUAL_PSD);
        autoName = PlayerPrefs.GetString(KEY_AUTO_NAME, string.Empty);
        autoPassword = PlayerPrefs.GetString(KEY_AUTO_PASSWORD);

        // isFirst is true only when both stored names are empty; isGuest is true whenever the
        // manual name is empty, even if no guest name is stored either.
        isFirst = manualName == string.Empty && autoName == string.Empty;
        isGuest = manualName == string.Empty ? true : false;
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
        manualName = name;
        manualPassword = password;
        isFirst = false;
        isGuest = false;
    }

    public void SetAuto(string name, string password)
    {
        PlayerPrefs.SetString(KEY_AUTO_NAME, name);
        PlayerPrefs.SetString(KEY_AUTO_PASSWORD, password);
        autoName = name;
        autoPassword = password;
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
        return manualName;
    }

    public string GetPassword()
    {
        return manualPassword;
    }

    public string GetGuestName()
    {
        return autoName;
    }

    public string GetGuestPassword()
    {
        return autoPassword;
    }

    public string GetUA()
    {
        // The fields are joined as Label:value pairs separated by '#', with the memory size as
        // SystemInfo reports it.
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

    /// <summary>
    /// Packet 18 carries the key that ServerListModel reads from the login reply, and that key is
    /// only set once ServerListModel.ReadNet has run; LoginMediator handles an incoming packet 18
    /// with getRoleList.
    /// </summary>
    public Packet GetKeyBytes()
    {
        Packet p = new Packet();
        p.BeginPacket(int.Parse("18"));
        p.writeString(ServerListModel.GetInstance().GetKey());
        p.EndPacket();
        return p;
    }
}
