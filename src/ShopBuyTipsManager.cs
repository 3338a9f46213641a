using UnityEngine;//for data convert to unity data 

/** 商店 买入提示*/
public class ShopBuyTipsManager : BaseUIView
{   
    //constructor
	public ShopBuyTipsManager()
	{
	}
    
    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    
    }
}
