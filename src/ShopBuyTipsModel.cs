/// <summary>
/// Lazily creates a single shared instance on first access; it holds no state, and its constructor
/// and InitData do nothing.
/// </summary>
public class ShopBuyTipsModel
{
    private static ShopBuyTipsModel _Instance;
    public static ShopBuyTipsModel Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new ShopBuyTipsModel();
            }
            return _Instance;
        }
    }

	public ShopBuyTipsModel()
	{
	}

	public void InitData()
	{
	}
}
