// Stand-in for NGUI's UISprite: a widget showing one named sprite. Headless: the name is kept,
// nothing is drawn.

public class UISprite : UIWidget
{
    private string mSpriteName;

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }
}
