// Stand-in for NGUI's UIWidget: a rectangle of the UI with depth, size, pivot and colour, drawn by the
// nearest UIPanel above it. Headless: nothing is drawn, the state is kept for readers.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    private int mDepth;
    private int mWidth = 100;
    private int mHeight = 100;
    private Color mColor = Color.white;
    private Pivot mPivot = Pivot.Center;

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public int width
    {
        get { return mWidth; }
        set { mWidth = value < 2 ? 2 : value; }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = value < 2 ? 2 : value; }
    }

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }

    // The panel that draws this widget: the nearest UIPanel on this object or above it.
    public UIPanel panel
    {
        get { return UIPanel.Find(transform); }
    }

    // Widgets are batched per panel: a shown widget is in its panel's draw call, a hidden one in none.
    public UIDrawCall drawCall
    {
        get
        {
            if (!enabled || !gameObject.activeInHierarchy)
            {
                return null;
            }
            UIPanel p = panel;
            return p != null ? p.drawCall : null;
        }
    }

    // Snaps the widget to whole pixels of its parent's space.
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), Mathf.Round(pos.z));
    }
}
