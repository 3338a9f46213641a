using UnityEngine;

/// <summary>
/// Lazy singleton without fields. Calling InitData replaces the static instance, so any object that
/// stored the earlier instance, such as a mediator's ModelData, still refers to the old one.
/// </summary>
public class SkyArenaSettlementRankChangeModel
{
    public SkyArenaSettlementRankChangeModel() {
    }

    #region Instance
    private static SkyArenaSettlementRankChangeModel mInstance = null;
    public static SkyArenaSettlementRankChangeModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new SkyArenaSettlementRankChangeModel();
        }
        return mInstance;
    }
    #endregion

    public void InitData() {
        mInstance = new SkyArenaSettlementRankChangeModel();
    }
}
