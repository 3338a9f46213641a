using UnityEngine;//for data convert to unity data 

/** 商店*/
public class ShopManager : BaseUIView
{   
    //constructor
	public ShopManager()
	{
	}
    
    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    
    }
}
