/*
 * Lazy singleton with no state. InitData assigns a new static instance, and holders of the
 * previous instance, such as mediator model data, are not updated.
 */
using UnityEngine;

public class SkyArenaMenuSaichengModel
{
    public SkyArenaMenuSaichengModel() {
    }

    #region Instance
    private static SkyArenaMenuSaichengModel mInstance = null;
    public static SkyArenaMenuSaichengModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new SkyArenaMenuSaichengModel();
        }
        return mInstance;
    }
    #endregion

    public void InitData() {
        mInstance = new SkyArenaMenuSaichengModel();
    }
}
