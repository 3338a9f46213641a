/// <summary>
/// Lazily creates a single shared instance on first access; it holds no data, and InitData does
/// nothing.
/// </summary>
public class DrawCardModel
{
    private static DrawCardModel _Instance;


    public static DrawCardModel Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new DrawCardModel();
            }
            return _Instance;
        }
    }

    public void InitData()
    {
    }
}
