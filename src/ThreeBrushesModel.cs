/*
 * Lazily created singleton that holds one map sprite name; InitData sets the name back to empty.
 */
using UnityEngine;

public class ThreeBrushesModel
{
    private static ThreeBrushesModel _Instance;

    public string MapSpriteName = string.Empty;

    public ThreeBrushesModel()
    {
    }

    public static ThreeBrushesModel Instance
    {
        get
        {
            if (_Instance == null)
                _Instance = new ThreeBrushesModel();
            return _Instance;
        }
    }

    public void InitData()
    {
        MapSpriteName = string.Empty;
    }
}
