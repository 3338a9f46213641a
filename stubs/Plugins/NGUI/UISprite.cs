// Stand-in for NGUI's UISprite: a widget showing one named sprite of an atlas. Headless: the names
// are kept, nothing is drawn.
using UnityEngine;

public class UISprite : UIWidget
{
    private string mSpriteName;
    private UIAtlas mAtlas;

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }
}
