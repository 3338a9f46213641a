// Stand-in for NGUI's UITexture: a widget showing a whole texture. Headless: the texture is kept,
// nothing is drawn.
using UnityEngine;

public class UITexture : UIWidget
{
    private Texture mTexture;
    private Material mMaterial;
    private Rect mRect = new Rect(0f, 0f, 1f, 1f);

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    public Material material
    {
        get { return mMaterial; }
        set { mMaterial = value; }
    }

    // The part of the texture shown, in UV units.
    public Rect uvRect
    {
        get { return mRect; }
        set { mRect = value; }
    }
}
