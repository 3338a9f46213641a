/*
 * Binds the "signIn" view to SignInModel. After the base registrations, it handles packet 105 by
 * loading the server's sign-in state into the model and announcing it.
 */
using System;

/** 签到中介者*/
public class SignInMediator : BaseMediator
{

    public SignInMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = "signIn";
        LUAName = "signIn";
        ModelData = new object[] { SignInModel.GetInstance() };

        base.InitMediator();
    }
    protected override void CRegisterAllNotification()
    {

        base.CRegisterAllNotification();
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("105"), signInRecData);//注册接收签到数据函数

    }
    #region join recieve data 
    /// <summary>
    /// Reads the fields in the same order signInSendData writes them. The first string must parse
    /// as a DateTime, or the handler throws before the notification is sent.
    /// </summary>
    private void signInRecData(Packet b2o)//接收数据函数
    {
        SignInModel.GetInstance().newplayerDate = System.DateTime.Parse(b2o.readString());
        SignInModel.GetInstance().signInCount_new = b2o.readInt();
        SignInModel.GetInstance().signInCount_Day = b2o.readInt();
        SignInModel.GetInstance().is_newSignIn = b2o.readString();
        SignInModel.GetInstance().is_DaySignIn = b2o.readString();

        UIManager.GetInstance().SendNotification("SIGN_IN_DATA", SignInModel.GetInstance());

    }
    #endregion
}
