/*
 * Maps a player's rank to its reward list, using a rank table taken from game data when the
 * singleton is first created. A reward string is split into entries by semicolons and each entry
 * into fields by commas.
 */
using UnityEngine;
using System.Collections.Generic;

public class MindRankModel
{
    public MindRankModel() { }
    private static MindRankModel mInstance = null;
    public static MindRankModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new MindRankModel();
            mInstance.InitMindRankData();
        }
        return mInstance;
    }
    public void InitData()
    {
        
    }

    
    /// <summary>
    /// Filled by InitMindRankData, which GetInstance calls once on creation; InitData does nothing.
    /// </summary>
    public LuaDictionary MindRandRewardData;
    public void InitMindRankData()
    {
       MindRandRewardData= GameData.Instance.MindRankItemDictionary;
    }
    /// <summary>
    /// Each key starts a rank range that ends at rankEnd, both ends included. The first matching
    /// entry found wins, and null means no range holds the rank; e.g. key 11 with rankEnd 20
    /// matches rank 15.
    /// </summary>
    public List<List<string>> getRewardOfRank(int Rank)
    {
        MindRankItem itme = null;
        foreach (int key in MindRandRewardData.Keys)
        {
            itme = MindRandRewardData[key] as MindRankItem;
            if (Rank >= key && Rank <= itme.rankEnd)
            {
              return getReward(itme.reward);
            }
            
        }
        return null;
    }
    /// <summary>
    /// Gives one inner list of fields per semicolon-separated entry, in the order the entries
    /// appear.
    /// </summary>
    public List<List<string>> getReward(string reward)
    {
        List<List<string>> allReward = new List<List<string>>(); ;
        List<string> reward1 = SwitchUtil.Split2String(reward, ';');
        foreach (string eqStr in reward1)
        {
            List<string> info=SwitchUtil.Split2String(eqStr, ',');
            allReward.Add(info);
        }
        return allReward;
    }
}
