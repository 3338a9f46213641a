/*
 * The Tencent (QQ / WeChat) login screen "tencent_login" (prefab denglu_yingyongbao, ModulesLibs.cs:68), driven
 * by its Lua "tencent_login", which calls TencentLoginModel.LoginByQQ / LoginByWX. No packets of its own: the SDK
 * login that follows goes through GameApp.OnConnected like every SDK login.
 */
public class TencentLoginMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = ModulesLibs.TENCENT_LOGIN;
        LUAName = ModulesLibs.TENCENT_LOGIN;
        ModelData = new object[] { TencentLoginModel.Instance };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
