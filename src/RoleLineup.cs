/*
 * Holds candidate position ids for three role types and returns them in random order.
 * GetRandPosIdList uses the fighter list for type 1, the assassin list for type 2 and the
 * supporter list for any other value, and it shuffles a copy so the stored lists stay unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoleLineup
{
    public List<int> FighterPosIdList;

    public List<int> AssassinPosIdList;

    public List<int> SupporterPosIdList;

    public RoleLineup()
    {
        FighterPosIdList = new List<int>();
        AssassinPosIdList = new List<int>();
        SupporterPosIdList = new List<int>();
    }

    public List<int> GetRandPosIdList(int type)
    {
        List<int> retPosIdList = new List<int>();
        List<int> TmpList = new List<int>();
        int count = 0;
        List<int> curTypeList = null;
        if (type == 1)
        {
            count = FighterPosIdList.Count;
            curTypeList = FighterPosIdList;
        }
        else if (type == 2)
        {
            count = AssassinPosIdList.Count;
            curTypeList = AssassinPosIdList;
        }
        else
        {
            count = SupporterPosIdList.Count;
            curTypeList = SupporterPosIdList;
        }
        for (int i = 0; i < count; i++)
        {
            TmpList.Add(curTypeList[i]);
        }

        // Picks a random remaining id and removes it until only one is left, which is appended
        // last, so [4,7,9] can yield [7,4,9]. The chosen list must hold at least one id, because
        // TmpList[0] is read unconditionally.
        while (count - 1 > 0)
        {
            int index = Random.Range(0, count);
            int pos = int.Parse(TmpList[index].ToString());
            retPosIdList.Add(pos);
            TmpList.Remove(pos);
            count = TmpList.Count;
        }

        retPosIdList.Add(TmpList[0]);
        return retPosIdList;
    }
}
