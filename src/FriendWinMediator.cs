/*
 * Binds the "friend_win" view and its Lua script to the GuildModel singleton as model data and
 * registers no notifications beyond the base ones.
 */
using UnityEngine;

public class FriendWinMediator : BaseMediator
{
    public FriendWinMediator() {
    }

    protected override void InitMediator()
    {
        NAME = "friend_win";
        LUAName = "friend_win";
        ModelData = new object[]{ GuildModel.GetInstance() };
        
        base.InitMediator();
    }
    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();

    }
}
