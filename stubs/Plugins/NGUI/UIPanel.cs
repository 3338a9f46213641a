// Stand-in for NGUI's UIPanel: the container that draws the widgets under it, ordered by depth and
// optionally clipped to a region. Headless: nothing is drawn; depth, alpha, clip region and the
// render queue each panel would get are kept and computed. IsShowFrontOnParent and CurMaxRenderQ
// are this project's own additions.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public delegate void OnClippingMoved(UIPanel panel);

    public static List<UIPanel> list = new List<UIPanel>();
    public const int startingRenderQueue = 3000;

    public OnClippingMoved onClipMove;
    // Project addition: whether this sub-panel is shown in front of its screen's main panel.
    public bool IsShowFrontOnParent = true;

    private int mDepth;
    private float mAlpha = 1f;
    private UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
    private Vector2 mClipOffset;
    private Vector4 mClipRange = Vector4.zero;
    private UIDrawCall mDrawCall;

    void OnEnable()
    {
        if (!list.Contains(this))
        {
            list.Add(this);
        }
    }

    void OnDisable()
    {
        list.Remove(this);
    }

    void OnDestroy()
    {
        list.Remove(this);
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public UIDrawCall.Clipping clipping
    {
        get { return mClipping; }
        set { mClipping = value; }
    }

    // Moving the clip region (scrolling) tells onClipMove.
    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set
        {
            if (mClipOffset.x != value.x || mClipOffset.y != value.y)
            {
                mClipOffset = value;
                if (onClipMove != null)
                {
                    onClipMove(this);
                }
            }
        }
    }

    // Clip region in the panel's local space: x, y = centre, z, w = width, height.
    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    public Transform cachedTransform
    {
        get { return transform; }
    }

    public GameObject cachedGameObject
    {
        get { return gameObject; }
    }

    // Corners of the visible region in world space: bottom-left, top-left, top-right, bottom-right.
    // The region is the clip region once one has a size (prefabs here don't carry the clipping mode,
    // scroll lists only set the region); without one the panel shows the whole screen.
    public Vector3[] worldCorners
    {
        get
        {
            float cx = mClipOffset.x;
            float cy = mClipOffset.y;
            float w = Screen.width;
            float h = Screen.height;
            if (mClipRange.z > 0f && mClipRange.w > 0f)
            {
                cx += mClipRange.x;
                cy += mClipRange.y;
                w = mClipRange.z;
                h = mClipRange.w;
            }
            float x0 = cx - w * 0.5f;
            float x1 = cx + w * 0.5f;
            float y0 = cy - h * 0.5f;
            float y1 = cy + h * 0.5f;
            Transform t = transform;
            return new Vector3[]
            {
                t.TransformPoint(new Vector3(x0, y0, 0f)),
                t.TransformPoint(new Vector3(x0, y1, 0f)),
                t.TransformPoint(new Vector3(x1, y1, 0f)),
                t.TransformPoint(new Vector3(x1, y0, 0f)),
            };
        }
    }

    public UIDrawCall drawCall
    {
        get
        {
            if (mDrawCall == null)
            {
                mDrawCall = new UIDrawCall(this);
            }
            return mDrawCall;
        }
    }

    // Shown panels are drawn in order of depth, one draw call each, from startingRenderQueue up.
    public int renderQueue
    {
        get
        {
            List<UIPanel> shown = new List<UIPanel>();
            foreach (UIPanel p in list)
            {
                if (p != null && p.gameObject.activeInHierarchy)
                {
                    shown.Add(p);
                }
            }
            int below = 0;
            for (int i = 0; i < shown.Count; i++)
            {
                UIPanel p = shown[i];
                if (p == this)
                {
                    continue;
                }
                int cmp = p.mDepth.CompareTo(mDepth);
                if (cmp < 0 || (cmp == 0 && i < shown.IndexOf(this)))
                {
                    below++;
                }
            }
            return startingRenderQueue + below;
        }
    }

    // Project addition: the highest render queue this panel's draw calls use.
    public int CurMaxRenderQ
    {
        get { return renderQueue; }
    }

    // The nearest panel on t or above it.
    public static UIPanel Find(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            UIPanel p = t.GetComponent<UIPanel>();
            if (p != null)
            {
                return p;
            }
        }
        return null;
    }
}
