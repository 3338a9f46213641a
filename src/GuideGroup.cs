/*
 * One group of the UI guide (table uigroupguide): the guide steps (GuideStepItem ids) it runs in order, its type
 * and the step whose completion is saved. The guideUI Lua walks a group's steps.
 */
using System.Collections.Generic;

public class GuideGroup
{
    // The groups by id.
    public static LuaDictionary dic = new LuaDictionary();

    public int m_id;
    public List<int> m_steps;
    public string m_type;
    public int m_saveStep;

    public static void Load()
    {
        dic.Clear();
        foreach (UIGroupGuideItem item in GameData.Instance.UIGroupGuideDictionary.Values)
        {
            GuideGroup group = new GuideGroup();
            group.m_id = item.Id;
            group.m_steps = SwitchUtil.Split2Int(item.Step, '#');
            group.m_type = item.Type;
            group.m_saveStep = item.SaveStep;
            dic[group.m_id] = group;
        }
    }
}
