/*
 * Empty lazy singleton. InitData replaces the static instance, so a mediator that already captured
 * the old one in ModelData keeps that old object.
 */
using UnityEngine;

public class SkyArenaMenuPipeiModel
{
    public SkyArenaMenuPipeiModel() {
    }

    #region Instance
    private static SkyArenaMenuPipeiModel mInstance = null;
    public static SkyArenaMenuPipeiModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new SkyArenaMenuPipeiModel();
        }
        return mInstance;
    }
    #endregion

    public void InitData() {
        mInstance = new SkyArenaMenuPipeiModel();
    }
}
