/*
 * A lazily created singleton with no state. InitData runs once on creation and does nothing, so
 * the instance simply serves as the topLink view's model object.
 */
using UnityEngine;
using LuaInterface;

public class TopLinkModel
{
    public TopLinkModel() { }

    static TopLinkModel mInstance = null;
    public static TopLinkModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new TopLinkModel();
            mInstance.InitData();
        };

        return mInstance;
    }

    public void InitData()
    {
    }
}
