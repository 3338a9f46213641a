/*
 * The bridge to the native YiJie channel SDK. There is no YiJie SDK on this desktop: asked for its
 * channel, it answers through the game's callback path (GameApp.YiJieSDK_ChannelIdCallback) with the channel
 * already configured, so the start-up goes on under that channel.
 */
public static class YiJieBridge
{
    public static void GetChannelId()
    {
        SDKManager.GetInstance().SendToGame("YiJieSDK_ChannelIdCallback", ChannelConfig.CHANNEL_ID.ToString());
    }
}
