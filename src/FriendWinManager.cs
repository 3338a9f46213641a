using UnityEngine;//for data convert to unity data 


public class FriendWinManager : BaseUIView
{
    //constructor
	public FriendWinManager()
	{
	}
	
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		base.InitUI(modelName);

	}
    
    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    
    }
}
