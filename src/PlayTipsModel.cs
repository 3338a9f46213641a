/*
 * Holds data for a player info tip: basic player fields plus a WorldBossPlayer with a damage
 * string and a squad list. GetInstance creates and initializes one shared instance on first use.
 * getDamage splits the damage value into decimal digits, most significant first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayTipsModel
{
    public PlayTipsModel()
    {

    }
    private static PlayTipsModel mInstance = null;
    public static PlayTipsModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new PlayTipsModel();
            
            // InitData runs only on first creation, so the instance from GetInstance always has a
            // non-null worldBossPlayerTip; a directly constructed one stays null until InitData is
            // called.
            mInstance.InitData();
        }
        return mInstance;
    }

    public void InitData()
    {
        // Calling this again swaps in a fresh object and discards the old squad list.
        worldBossPlayerTip = new WorldBossPlayer();
    }

    //字段
    public string modelName;
    public string playerName;
    public string playerGuild;
    public int playerID;
    public int playerHead;
    public int playerLv;

    /// <summary>
    /// 阵容信息直属对象
    /// </summary>
    public class WorldBossSquad
    {
        /// <summary>
        /// 职业
        /// </summary>
        public int quality;

        /// <summary>
        /// 阵容等级
        /// </summary>
        public int Lv;

        /// <summary>
        /// 相性
        /// </summary>
        public int Avatar;

        /// <summary>
        /// 星级
        /// </summary>
        public int star;

    }

    public class WorldBossPlayer
    {
        /// <summary>
        /// 玩家的总战力
        /// </summary>
        public string damage;

        /// <summary>
        /// 阵容数组
        /// </summary>
        public List<WorldBossSquad> squad = new List<WorldBossSquad>();
    }

    /// <summary>
    /// 世界BOSS点击玩家头像的信息对象
    /// </summary>
    public WorldBossPlayer worldBossPlayerTip;

    /// <summary>
    /// 获取战力--分解
    /// </summary>
    /// <returns></returns>
    public List<int> getDamage()
    {
        // With no damage set the result is null, not an empty list.
        if (worldBossPlayerTip.damage != null)
        {
            // long.Parse throws on an empty or non-numeric string.
            long damage = long.Parse(worldBossPlayerTip.damage);
            List<int> DamageNumber = new List<int>();
            // A do-while gives zero one digit, so "0" yields [0]; "305" collects 5, 0, 3.
            do
            {
                DamageNumber.Add((int)(damage % 10));
                damage /= 10;
            } while (damage != 0);
            // Reversing turns the collected 5, 0, 3 into 3, 0, 5.
            DamageNumber.Reverse();
            return DamageNumber;
        }
        else
        {
            return null;
        }
    }


}
