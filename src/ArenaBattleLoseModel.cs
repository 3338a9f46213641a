using UnityEngine;

// 战斗失败界面 model
public class ArenaBattleLoseModel
{
	public ArenaBattleLoseModel ()
	{
	}
	
	private static ArenaBattleLoseModel mInstance = null;
	public static ArenaBattleLoseModel GetInstance()
	{	
		if(mInstance == null)
		{
			mInstance = new ArenaBattleLoseModel();
		}		
		return mInstance;
	}
	public void InitData()
	{
		mInstance = new ArenaBattleLoseModel();
	}
}
