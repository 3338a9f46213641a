/*
 * Binds the social Lua view to SocialModel and routes two incoming packet ids to SocialData's
 * static readers: updateInfo for lists and handleResult for action replies.
 */
using UnityEngine;
using LuaInterface;

public class SocialMediator : BaseMediator
{

    protected override void InitMediator()
    {
        NAME = "social";
        LUAName = "social";
        ModelData = SocialModel.Instance;
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
	{
		LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("71"), SocialData.updateInfo);
		LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("72"), SocialData.handleResult);
        base.CRegisterAllNotification();
	}
}
