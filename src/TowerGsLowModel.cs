/*
 * Empty lazy singleton used as the tower_gs_low view's model. InitData clears the static instance
 * so the next GetInstance builds a new one.
 */
using UnityEngine;
using ProtoBuf;
using LuaInterface;

public class TowerGsLowModel
{
    public TowerGsLowModel() { }

    static public TowerGsLowModel mInstance = null;
    static public TowerGsLowModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new TowerGsLowModel();
        };

        return mInstance;
    }

    public void InitData()
    {
        mInstance = null;
    }
}
