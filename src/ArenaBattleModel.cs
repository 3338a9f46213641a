/*
 * Arena front-page state is kept in static fields, so every instance shares the same rank, score,
 * challenge counts and hunter list. The getters and setters only read and write those statics.
 */
using System.Collections;
using UnityEngine;

// 竞技场首界面 model
public class ArenaBattleModel
{
	public static int ArenaBattle_CurRank = 1; //保存当前排名
	public static int ArenaBattle_CurGS = 0;
	public static int Total_challenge_chance = 0; // 总的挑战次数
	public static int Cur_challenge_chance = 0;  // 已经使用过的挑战次数
	public static ArrayList own_hunter_list = new ArrayList();
	public ArenaBattleModel()
	{
	}
	
	private static ArenaBattleModel mInstance = null;
	public static ArenaBattleModel GetInstance()
	{	
		if(mInstance == null)
		{
			mInstance = new ArenaBattleModel();
		}		
		return mInstance;
	}
	
	public void SetRank(int _rank)
	{
		ArenaBattle_CurRank = _rank;
	}
	
	public int GetRank()
	{
		return ArenaBattle_CurRank;
	}
	
	public void SetGS(int _gs)
	{
		ArenaBattle_CurGS = _gs;
	}
	
	public int GetGS()
	{
		return ArenaBattle_CurGS;
	}
	
	public void SetTotalChance(int _total_chance)
	{
		Total_challenge_chance = _total_chance;
	}
	
	public int GetTotalChance()
	{
		return Total_challenge_chance;
	}

	public void SetCurChance(int _left_chance)
	{
		Cur_challenge_chance = _left_chance;
	}

	public int GetCurChance()
	{
		return Cur_challenge_chance;
	}
	
	/// <summary>
	/// Clears own_hunter_list in place, so anyone holding that list sees it emptied. Rank returns
	/// to 1 and the other values to 0.
	/// </summary>
	public void InitData()
	{
		mInstance = new ArenaBattleModel();
		ArenaBattle_CurRank = 1;
		ArenaBattle_CurGS = 0;
		Total_challenge_chance = 0;
		Cur_challenge_chance = 0;
		
		own_hunter_list.Clear();
	}
}
