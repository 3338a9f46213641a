/*
 * Lazily created singleton with no data of its own; InitData swaps in a new object, so later
 * GetInstance calls return a different instance.
 */
using UnityEngine;

// 查看战斗记录 model
public class ArenaBattleCheckRecordModel
{
	public ArenaBattleCheckRecordModel ()
	{
	}
	
	private static ArenaBattleCheckRecordModel mInstance = null;
	public static ArenaBattleCheckRecordModel GetInstance()
	{	
		if(mInstance == null)
		{
			mInstance = new ArenaBattleCheckRecordModel();
		}		
		return mInstance;
	}
	public void InitData()
	{
		mInstance = new ArenaBattleCheckRecordModel();
	}
}
