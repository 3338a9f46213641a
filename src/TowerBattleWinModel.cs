/*
 * Lazy singleton with no fields that serves as the tower victory view's model. InitData clears the
 * static instance, so the next GetInstance creates a new one.
 */
using UnityEngine;
using ProtoBuf;
using LuaInterface;

public class TowerBattleWinModel
{
    public TowerBattleWinModel() { }

    static public TowerBattleWinModel mInstance = null;
    static public TowerBattleWinModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new TowerBattleWinModel();
        };

        return mInstance;
    }

    public void InitData()
    {
        mInstance = null;
    }
}
