/*
 * Empty lazy singleton used as the training menu view's model. GetInstance never calls InitData,
 * which is empty anyway.
 */
using UnityEngine;
using ProtoBuf;
using LuaInterface;

public class TrainingStrengthMenuModel
{
    public TrainingStrengthMenuModel() { }

    static TrainingStrengthMenuModel mInstance = null;
    public static TrainingStrengthMenuModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new TrainingStrengthMenuModel();
        };

        return mInstance;
    }

    public void InitData()
    {
    }
}
