/*
 * Lazy singleton with no data. InitData swaps in a fresh instance, so objects fetched earlier,
 * such as a mediator's model data, keep the old one.
 */
using UnityEngine;

public class SkyArenaLoseModel
{
    public SkyArenaLoseModel() {
    }

    #region Instance
    private static SkyArenaLoseModel mInstance = null;
    public static SkyArenaLoseModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new SkyArenaLoseModel();
        }
        return mInstance;
    }
    #endregion

    public void InitData() {
        mInstance = new SkyArenaLoseModel();
    }
}
