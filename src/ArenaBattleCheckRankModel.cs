/*
 * Lazily created singleton with no data of its own; InitData stores a new object, so later
 * GetInstance calls return a different instance.
 */
using UnityEngine;

// 查看排行榜 model
public class ArenaBattleCheckRankModel
{
	public ArenaBattleCheckRankModel ()
	{
	}
	
	private static ArenaBattleCheckRankModel mInstance = null;
	public static ArenaBattleCheckRankModel GetInstance()
	{	
		if(mInstance == null)
		{
			mInstance = new ArenaBattleCheckRankModel();
		}		
		return mInstance;
	}
	public void InitData()
	{
		mInstance = new ArenaBattleCheckRankModel();
	}
}
