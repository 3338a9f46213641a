/*
 * Lazily created singleton for the rob-resource table. The first GetInstance call creates the
 * instance and takes the table from GameData. Later calls return that same object without
 * reloading.
 */
using UnityEngine;

////////////////////////////////////////////////////////////////
// 抢资源
////////////////////////////////////////////////////////////////
public class RobResourceModel
{
    public LuaDictionary RobResourceDataDictionary;//每周三四五资源点抢夺数量

    public RobResourceModel()
    {
    }

    private static RobResourceModel mInstance = null;

    public static RobResourceModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new RobResourceModel();
            // Runs only once, when the instance is first created, so later GameData changes to the
            // dictionary field are not re-read.
            mInstance.InitRobResourceData();
        }

        return mInstance;
    }

    #region 初始赋值
    public void InitData()
    {
    }

    public void InitRobResourceData()
    {
        RobResourceDataDictionary = new LuaDictionary();
        RobResourceDataDictionary = GameData.Instance.RobResourceDictionary;
    }

    #endregion
}
