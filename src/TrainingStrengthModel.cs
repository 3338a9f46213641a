/*
 * Keeps the current training id and a map from unit property type to bonus value. Callers fill the
 * map one entry at a time with AddDataToDic and empty it with CleanDic between uses. GetInstance
 * does not run InitData, so CUR_TRAINING_ID starts at 0 only through the field default.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using LuaInterface;

public class TrainingStrengthModel
{
    public int CUR_TRAINING_ID;
    public Dictionary<UnitPropType, float> TrainingPropertyDic = new Dictionary<UnitPropType,float>();

    public TrainingStrengthModel() { }

    static TrainingStrengthModel mInstance = null;
    public static TrainingStrengthModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new TrainingStrengthModel();
        };

        return mInstance;
    }

    public void InitData()
    {
        CUR_TRAINING_ID = 0;
    }

    public void AddDataToDic(int index, int value)
    {
        // Indexes 1 to 7 each pick one property; any other index is ignored. Index 4 is divided by
        // 10000, so 1500 becomes 0.15, and index 7 is stored negated, so 30 becomes -30.
        // Dictionary.Add throws on a repeated property, so CleanDic must run before the map is
        // refilled.
        switch (index)
        {
            case 1:
                TrainingPropertyDic.Add(UnitPropType.HP_MAX, value);
                break;
            case 2:
                TrainingPropertyDic.Add(UnitPropType.ATK_PHY, value);
                break;
            case 3:
                TrainingPropertyDic.Add(UnitPropType.BLOCK_MAX_DAMAGE, value);
                break;
            case 4:
                TrainingPropertyDic.Add(UnitPropType.CRI_RATE_PHY, value / 10000f);
                break;
            case 5:
                TrainingPropertyDic.Add(UnitPropType.TENACITY, value);
                break;
            case 6:
                TrainingPropertyDic.Add(UnitPropType.SKILL_HURT_ATTACH_VALUE, value);
                break;
            case 7:
                TrainingPropertyDic.Add(UnitPropType.SKILL_HURTED_ATTACH_VALUE, -value);
                break;
            default:
                break;
        }
    }

    public void CleanDic()
    {
        // After clearing, a new dictionary replaces the field. Anyone holding the old reference
        // keeps an empty map, not the new one.
        TrainingPropertyDic.Clear();
        TrainingPropertyDic = new Dictionary<UnitPropType, float>();
    }
}
