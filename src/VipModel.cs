/*
 * Holds VIP progress fields and the VIP table from GameData in one lazily built singleton. It also
 * offers string helpers that split text for the view: GetGift splits on '#' and GetReward on line
 * breaks, and both return null for null input.
 */
using UnityEngine;
using LuaInterface;


public class VipModel 
{
    public int vipExp;			//当前VIP 经验
	public string vipGift;		//VIP 当前等级 领取礼品记录 格式：vipgift,1-0|2-1|3-1，2表示vip等级，0未领取，1领取
	public int vipMax;			//升级一级VIP所需经验
	public int vipMaxLevel;		//VIP最大等级
	public LuaDictionary VipExcel = new LuaDictionary();

    public VipModel()
    {
    }

    static VipModel mInstance = null;
    public static VipModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new VipModel();
            mInstance.InitData();
        };

        return mInstance;
    }

    public void InitData()
    {
        // The VIP table is reloaded from GameData, and the progress fields go back to zero and an
        // empty gift record; this runs once, when GetInstance first builds the model.
        VipExcel = GameData.Instance.VipDiamond;
        vipExp = 0;
	    vipGift = string.Empty;
	    vipMax = 0;
	    vipMaxLevel = 0;

    }

    /// <summary>
    /// string转换
    /// </summary>
    /// <param name="name"></param>
    /// <param name="splilt"></param>
    /// <returns></returns>
    public string[] stringSpilt(string name,char splilt)
    {

        // Null input returns null rather than an empty array. Otherwise Split keeps empty pieces,
        // so "a##b" split on '#' gives "a", "" and "b".
        if (name == null)
        {
            return null;
        }
        return name.Split(splilt);
    }

    /// <summary>
    /// 截取换行
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public string[] GetReward(string name)
    {
        if (name == null)
        {
            return null;
        }
        // Each character of Environment.NewLine is its own separator. Where NewLine is "\r\n", the
        // text "a\r\nb" splits into "a", "" and "b"; where it is "\n", it splits into "a" and "b".
        return name.Split(System.Environment.NewLine.ToCharArray());

    }


    /// <summary>
    /// 获取里程数据
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public string[] GetGift(string name)
    {
        return this.stringSpilt(name, '#');
    }
    
}
