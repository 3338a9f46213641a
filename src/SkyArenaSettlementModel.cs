/*
 * Empty lazy singleton shared by four settlement mediators. InitData swaps in a new instance,
 * which mediators already holding the old one do not see.
 */
using UnityEngine;

public class SkyArenaSettlementModel
{
    public SkyArenaSettlementModel() {
    }

    #region Instance
    private static SkyArenaSettlementModel mInstance = null;
    public static SkyArenaSettlementModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new SkyArenaSettlementModel();
        }
        return mInstance;
    }
    #endregion

    public void InitData() {
        mInstance = new SkyArenaSettlementModel();
    }
}
