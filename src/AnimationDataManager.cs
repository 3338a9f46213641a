/*
 * The clip lists of the unit states (AnimationDataEnum → clips with their life time). GetData hands out a new list
 * each time, since a state destroys its own list. A life time of 0 plays the clip once; the states that end on an
 * outside event (idle, move, airborne, knocked back) hold their looping clip until then.
 */
using System.Collections.Generic;

public class AnimationDataManager
{
    private const float Hold = 100000f;

    private static AnimationDataManager s_Instance;

    private Dictionary<AnimationDataEnum, AnimationEnum[]> m_Clips;
    private Dictionary<AnimationDataEnum, float> m_LifeTimes;

    public static AnimationDataManager GetInstance()
    {
        if (s_Instance == null)
        {
            s_Instance = new AnimationDataManager();
        }
        return s_Instance;
    }

    public void Init()
    {
        m_Clips = new Dictionary<AnimationDataEnum, AnimationEnum[]>();
        m_LifeTimes = new Dictionary<AnimationDataEnum, float>();
        Add(AnimationDataEnum.IDLE, Hold, AnimationEnum.idle0);
        Add(AnimationDataEnum.MOVE, Hold, AnimationEnum.move);
        Add(AnimationDataEnum.DIZZINESS, 0, AnimationEnum.injured0);
        Add(AnimationDataEnum.STUN, 0, AnimationEnum.stun);
        Add(AnimationDataEnum.BEFORE_FU_KONG, 0, AnimationEnum.blow0);
        Add(AnimationDataEnum.FU_KONG, Hold, AnimationEnum.blow1);
        Add(AnimationDataEnum.FU_KONG_BE_HIT, Hold, AnimationEnum.blow4);
        Add(AnimationDataEnum.AFTER_FU_KONG, 0, AnimationEnum.blow2, AnimationEnum.blow3);
        Add(AnimationDataEnum.FU_KONG_GET_UP, 0, AnimationEnum.blow5, AnimationEnum.blow6);
        Add(AnimationDataEnum.BE_HIT01, 0, AnimationEnum.injured0);
        Add(AnimationDataEnum.BE_HIT02, 0, AnimationEnum.injured1);
        Add(AnimationDataEnum.YING_ZHI01, 0, AnimationEnum.injured0);
        Add(AnimationDataEnum.YING_ZHI02, 0, AnimationEnum.injured1);
        Add(AnimationDataEnum.JI_TUI, Hold, AnimationEnum.injured0);
        Add(AnimationDataEnum.DODGE, 0, AnimationEnum.move);
        Add(AnimationDataEnum.FALL, 0, AnimationEnum.fall0, AnimationEnum.fall1);
        Add(AnimationDataEnum.GET_UP, 0, AnimationEnum.fall2);
        Add(AnimationDataEnum.DEAD, 0, AnimationEnum.die);
        Add(AnimationDataEnum.VICTORY, 0, AnimationEnum.victory);
    }

    private void Add(AnimationDataEnum key, float lifeTime, params AnimationEnum[] clips)
    {
        m_Clips[key] = clips;
        m_LifeTimes[key] = lifeTime;
    }

    public List<AnimationData> GetData(AnimationDataEnum key)
    {
        if (m_Clips == null)
        {
            Init();
        }
        List<AnimationData> datas = new List<AnimationData>();
        AnimationEnum[] clips = m_Clips[key];
        for (int i = 0; i < clips.Length; i++)
        {
            // only the last clip of a list holds; the ones before it play once
            datas.Add(new AnimationData(clips[i], i == clips.Length - 1 ? m_LifeTimes[key] : 0));
        }
        return datas;
    }

    public void Destroy()
    {
        m_Clips = null;
        m_LifeTimes = null;
        if (s_Instance == this)
        {
            s_Instance = null;
        }
    }
}
