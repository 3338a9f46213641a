/*
 * The status tips of one character (or character type) for its battle portrait: per state id a StateTips with the
 * text ids configured for it. GetTextId picks one: at random when the state is marked random, else the next in turn.
 */
using System.Collections.Generic;

public class RoleAvatarTips
{
    public class StateTips
    {
        public int StateId;
        public bool IsRand;
        public List<int> TextIdList = new List<int>();
        private int m_Next;

        public StateTips(int stateId, int isRand)
        {
            StateId = stateId;
            IsRand = isRand != 0;
        }

        public int NextTextId()
        {
            if (TextIdList.Count == 0)
            {
                return 0;
            }
            if (IsRand)
            {
                return TextIdList[UnityEngine.Random.Range(0, TextIdList.Count)];
            }
            int id = TextIdList[m_Next % TextIdList.Count];
            m_Next++;
            return id;
        }
    }

    public int RoleId;
    public LuaDictionary StateTipsDict = new LuaDictionary();

    public RoleAvatarTips(int roleId)
    {
        RoleId = roleId;
    }

    public int GetTextId(int state)
    {
        StateTips tips = StateTipsDict.ContainsKey(state) ? StateTipsDict[state] as StateTips : null;
        return tips != null ? tips.NextTextId() : 0;
    }
}
