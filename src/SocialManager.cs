using UnityEngine;//for data convert to unity data 


public class SocialManager : BaseUIView
{
    //constructor
	public SocialManager()
	{
	}
	
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		base.InitUI(modelName);

	}
	
}
