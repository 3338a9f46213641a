/*
 * A lazily created singleton whose empty InitData runs once on creation, plus a public static byte
 * IF_SKY_SHOP_OPEN that starts at 1.
 */
using UnityEngine;
using LuaInterface;

public class LittleHelperModel
{
    public static LittleHelperModel mInstance;

    public static byte IF_SKY_SHOP_OPEN = 1;

    public LittleHelperModel() { }

    public static LittleHelperModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new LittleHelperModel();
            mInstance.InitData();
        }
        return mInstance;
    }

    public void InitData()
    {

    }
}
