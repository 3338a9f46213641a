/// <summary>
/// Lazily creates a single shared instance on first access; it holds no data, and InitData does
/// nothing.
/// </summary>
public class PreviewHunterModel
{
    private static PreviewHunterModel _Instance;


    public static PreviewHunterModel Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new PreviewHunterModel();
            }
            return _Instance;
        }
    }

    public void InitData()
    {
    }
}
