/*
 * Lazily created singleton with no data of its own; InitData swaps in a new object for later
 * GetInstance calls.
 */
using UnityEngine;

// 战斗胜利界面 model
public class ArenaBattleWinModel
{
	public ArenaBattleWinModel ()
	{
	}
	
	private static ArenaBattleWinModel mInstance = null;
	public static ArenaBattleWinModel GetInstance()
	{	
		if(mInstance == null)
		{
			mInstance = new ArenaBattleWinModel();
		}		
		return mInstance;
	}
	public void InitData()
	{
		mInstance = new ArenaBattleWinModel();
	}
}
