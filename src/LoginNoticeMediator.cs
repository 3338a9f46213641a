/*
 * Fetches the login notice text from a URL through LResources, JSON-decodes it and sends it to the
 * loginNotice view as LOGIN_NOTICE, but only while GameApp is still in the Login state.
 * getLoginNotice instead reads the notice from a packet, as a count followed by title and text
 * pairs.
 */
using System.Collections.Generic;
using LuaInterface;

public class LoginNoticeMediator: BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "loginNotice";
        LUAName = "loginNotice";
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }

    public void GetLoginNotice(string url)
    {
        LResources.GetInstance().ReqText(url, readTextFinish);
    }

    private void readTextFinish(string text)
    {

        //有可能在loading过程中就超时，这样会报错！
        if(GameApp.Instance.State !=GameState.Login)
        {
            return ;
        }
        object data = JsonSupport.jsonDecode(text);
        Debuger.Log("readTextFinish  text = " + text);
        Debuger.Log("readTextFinish data = " + data);
        UIManager.GetInstance().SendNotification("loginNotice", "LOGIN_NOTICE", data);
    }

    private void getLoginNotice(Packet b2o)
    {
        // Only result 2 is parsed; the view then gets [count, titles, texts], with both lists in
        // packet order.
        int result = b2o.readByte();
        if (result == 2)
        {
            int count = b2o.readInt();
            List<string> titleList = new List<string>();
            List<string> textList = new List<string>();
            for (int i = 0; i < count; ++i)
            {
                string title = b2o.readString();
                string text = b2o.readString();
                titleList.Add(title);
                textList.Add(text);
            }
            UIManager.GetInstance().SendNotification(NAME, "LOGIN_NOTICE", new object[] { count, titleList, textList });
        }
        else
        {
            // 请求失败，不用处理
        }

    }

}
