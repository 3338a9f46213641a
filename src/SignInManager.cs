/*
 * Answers sign-in questions for the "signIn" view from the SignInModel singleton and moves the
 * view's five tab objects. Sign-ins are stored as day bitmasks, with bit n-1 for day n, in
 * signInCount_new and signInCount_Day, and also as per-day marker strings. All dates come from
 * SignInModel.getDate, so a day starts at 06:00. setposition, which setTween calls, must run
 * before setTween1 or setTween2, because those two read the start positions it captures.
 */
using UnityEngine;//for data convert to unity data 
using System;
using LuaInterface;


/** 签到管理器*/
public class SignInManager : BaseUIView
{
    //constructor
	public SignInManager()
	{
	}
    
    public override void InitUI(string modelName)//初始化函数
    {
        IsDestroy = false;//不销毁
        base.InitUI(modelName);
    }
    
    protected override void UpdateExcute()//更新函数
    {
        base.UpdateExcute();

    }
    #region 判断是否是当天领取
    /// <summary>
    /// Tests bit ID-1 of either the new-player mask or the daily mask, as chosen by isNewPlayer.
    /// Subtraction binds tighter than the shift, so ID 3 gives 1&lt;&lt;2 = 4, and a mask of 5
    /// (days 1 and 3) returns true.
    /// </summary>
    public bool LoadPicture(int ID,bool isNewPlayer)
    {
        int dayBit   =1<<ID-1;

        if (isNewPlayer) //判断新手签到
        {
            if ((dayBit &  SignInModel.GetInstance().signInCount_new) == 0)//判断是否当天签到
                return false;
            else
                return true;
        }
        else
        {
            if ((dayBit & SignInModel.GetInstance().signInCount_Day) == 0)//判断是否当天签到
                return false;
            else
                return true;
        }       
    }
    #endregion
    #region 保存签到
    /// <summary>
    /// Adds the bit for the current sign-in day (taken from getDate) to the chosen mask and returns
    /// the updated mask. Any other id changes nothing and returns 0. Example: on day 4 a mask of 1
    /// becomes 1 + 8 = 9.
    /// </summary>
    public int saveSignIn(int id)//ID为1是日签到 ID为0是新手签到
    {
        DateTime date = SignInModel.GetInstance().getDate();
        int dayBit =1 << date.Day-1;

        if (id == 0)
        {
            SignInModel.GetInstance().signInCount_new += dayBit;   
            return SignInModel.GetInstance().signInCount_new; 
        }
        else if (id == 1)
        {
            SignInModel.GetInstance().signInCount_Day += dayBit;
            return SignInModel.GetInstance().signInCount_Day;
        }
        else
            return 0;

    }
    /// <summary>
    /// Marks the new-player sign-in as done for today. The marker is the short date in the current
    /// culture's format followed by "1", which is the string is_new compares against.
    /// </summary>
    public string save_new()
    {
        DateTime date = SignInModel.GetInstance().getDate();
        string is_NewSign_in = String.Format("{0:d}",date)+"1";
        SignInModel.GetInstance().is_newSignIn=is_NewSign_in;
        return SignInModel.GetInstance().is_newSignIn;
    }
    /// <summary>
    /// Daily counterpart of save_new, writing the same kind of marker into is_DaySignIn for is_day.
    /// </summary>
    public string save_day()
    {
        DateTime date = SignInModel.GetInstance().getDate();
        string is_DaySign_in = String.Format("{0:d}", date)+"1";
        SignInModel.GetInstance().is_DaySignIn = is_DaySign_in;
        return SignInModel.GetInstance().is_DaySignIn;
    }
    /// <summary>
    /// Returns true only when is_newSignIn holds today's marker. A marker from an earlier sign-in
    /// day, or the default "0", reads as not yet signed in.
    /// </summary>
    public bool is_new()
    {
        DateTime date = SignInModel.GetInstance().getDate();
        string is_NewSign_in = String.Format("{0:d}", date)+"1";
        if (SignInModel.GetInstance().is_newSignIn == is_NewSign_in)
            return true;
        else
            return false;
    }
    /// <summary>
    /// Same test as is_new, made against is_DaySignIn.
    /// </summary>
    public bool is_day()
    {
        DateTime date = SignInModel.GetInstance().getDate();
        string is_DaySign_in = String.Format("{0:d}", date)+"1";
        if (SignInModel.GetInstance().is_DaySignIn == is_DaySign_in)
                return true;
        else
           return false;
    }
    #endregion
    #region 签到次数
    /// <summary>
    /// Counts the set bits for days 1 through today in the new-player mask and ignores later bits.
    /// For example, on day 5 a mask of 19 (bits 0, 1 and 4) gives 3.
    /// </summary>
    public int count_new()
    {
        int count = 0;
        int baseNumber = 1<<0;
        for (int i = 1; i <= SignInModel.GetInstance().getToday(); i++)
        {
            if ((SignInModel.GetInstance().signInCount_new & (baseNumber << (i - 1))) != 0)
                count++;
        }
        return count;

    }
    /// <summary>
    /// Same count, taken over the daily mask.
    /// </summary>
    public int count_day()
    {
        int count = 0;
        int baseNumber = 1 << 0;
        for (int i = 1; i <= SignInModel.GetInstance().getToday(); i++)
        {
            if ((SignInModel.GetInstance().signInCount_Day & (baseNumber << (i - 1))) != 0)
                count++;
        }
        return count;

    }
    #endregion
    #region 设置页签位置
    /// <summary>
    /// Copies each tab's TweenPosition.from, found under signIn/Panel_Window, into the model's
    /// position array in button order, and returns that same array. The signIn object must exist,
    /// and each tab needs a TweenPosition.
    /// </summary>
    public Vector3[] setposition()//获取页签的初始位置
    {
        
        for (int i = 0; i < 5; i++)
        {
            GameObject signIn = GameObject.Find("signIn");//查找签到界面
            GameObject tab = signIn.transform.Find("Panel_Window/" + SignInModel.GetInstance().button[i]).gameObject;//依次查找页签
             
            SignInModel.GetInstance().position[i] = tab.GetComponent<TweenPosition>().from;//获取页签初始位置
            
        }
        return SignInModel.GetInstance().position;
    }
    /// <summary>
    /// Captures the start positions, then sets each tab's from and to to its own start, so every
    /// tab rests in its home slot. Tabs are looked up by name anywhere in the scene.
    /// </summary>
    public int setTween()//初始化TweenPosition位置
    {
        setposition();
        Vector3[] positions = new Vector3[] { SignInModel.GetInstance().position[0], 
                                           SignInModel.GetInstance().position[1],
                                           SignInModel.GetInstance().position[2], 
                                           SignInModel.GetInstance().position[3],
                                           SignInModel.GetInstance().position[4] };

        for (int i = 0; i < 5; i++)
        {
            GameObject tab = GameObject.Find(SignInModel.GetInstance().button[i]);
            tab.GetComponent<TweenPosition>().from = tab.GetComponent<TweenPosition>().to = positions[i];//设置当前TweenPosition
        }
        return 0;
    }
    /// <summary>
    /// Shifts every tab one slot: tab i is pinned to position i+1 and the last tab wraps to
    /// position 0. Since from equals to, nothing animates.
    /// </summary>
    public int setTween1()//当left点击完成后重置TweenPosition位置
    {
        Vector3[] positions = new Vector3[] {SignInModel.GetInstance().position[1], 
                                           SignInModel.GetInstance().position[2],
                                           SignInModel.GetInstance().position[3], 
                                           SignInModel.GetInstance().position[4],
                                           SignInModel.GetInstance().position[0]  };

        for (int i = 0; i < 5; i++)
        {
            GameObject tab = GameObject.Find(SignInModel.GetInstance().button[i]);            
            tab.GetComponent<TweenPosition>().from = tab.GetComponent<TweenPosition>().to = positions[i];//设置当前TweenPosition

        }
        return 0;
    }
    /// <summary>
    /// Builds a tween from the shifted layout of setTween1 back to the home layout: tab i moves
    /// from position i+1 (the last tab from 0) to position i.
    /// </summary>
    public int setTween2()//当left和right点击完成后重置TweenPosition位置
    {
        Vector3[] fromPositions = new Vector3[] {   SignInModel.GetInstance().position[1], 
                                             SignInModel.GetInstance().position[2],
                                             SignInModel.GetInstance().position[3],
                                             SignInModel.GetInstance().position[4], 
                                             SignInModel.GetInstance().position[0] };

        Vector3[] toPositions = new Vector3[] {   SignInModel.GetInstance().position[0], 
                                             SignInModel.GetInstance().position[1],
                                             SignInModel.GetInstance().position[2],
                                             SignInModel.GetInstance().position[3],
                                             SignInModel.GetInstance().position[4] };

        for (int i = 0; i < 5; i++)
        {
            GameObject tab = GameObject.Find(SignInModel.GetInstance().button[i]);            
            tab.GetComponent<TweenPosition>().from = fromPositions[i];//设置当前TweenPosition
            tab.GetComponent<TweenPosition>().to = toPositions[i];//设置当前TweenPosition
        }
        return 0;
    }            
    #endregion
    #region 向服务器发送签到数据
    /// <summary>
    /// Sends the model's full sign-in state; signInSendData fixes the field order.
    /// </summary>
    public void toServe()
    {
        SignInModel.GetInstance().signInSendData();
    }
    #endregion
}
