/*
 * Empty lazy singleton used as the training_strength_property view's model. GetInstance never
 * calls InitData.
 */
using UnityEngine;
using ProtoBuf;
using LuaInterface;

public class TrainingStrengthPropertyModel
{
    public TrainingStrengthPropertyModel() { }

    static TrainingStrengthPropertyModel mInstance = null;
    public static TrainingStrengthPropertyModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new TrainingStrengthPropertyModel();
        };

        return mInstance;
    }

    public void InitData()
    {
    }
}
