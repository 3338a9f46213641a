/*
 * Animates one UI cell that grows from a begin layout to an end layout when released after a
 * press. Each frame it enlarges the active sprite, widens the UIPanel's soft clip region and moves
 * the panel's transform, with the blend taken from an AnimationCurve. initPopupCell must run first
 * to find the panel and both child sprites. bindPopupCell then supplies the id, curve and notify
 * callback, and Update animates only while the state is HOLD_ACTIVE. Toggling active or reset
 * notifies the owner so it can pause or restore the other cells, and the onActiveFinish and
 * onResetFinish lists fire when the grow ends and on reset. The setStill, setActive, setSelect and
 * setPause helpers swap which sprite and collider are enabled and the depth the panel draws at.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopupCell : MonoBehaviour
{
    /// <summary>
    /// Only TOGGLE_ACTIVE, TOGGLE_RESET and HOLD_PAUSE get their own branch in setState, and any
    /// other value falls to setStill. mState itself is only ever set to HOLD_STILL, HOLD_ACTIVE or
    /// TOGGLE_END.
    /// </summary>
    public enum PopupState
    {
        TOGGLE_ACTIVE,      // 弹开Cell
        TOGGLE_END,         // 弹开完成
        TOGGLE_RESET,       // 收回Cell
        HOLD_ACTIVE,        // 保持弹开
        HOLD_STILL,         // 保持静止
        HOLD_PAUSE          // 保持暂停
    }

    /// <summary>
    /// Called by toggleActive and toggleReset with this cell's id, so an owner can react on behalf
    /// of the other cells.
    /// </summary>
    public delegate void NotifyOtherCell(int cellId, PopupState state);
    public delegate void PopupFinish();

    private AnimationCurve mCurve;
    private int mCellId;

    private PopupState mState;
    private Vector3 mBegPos;
    private Vector3 mEndPos;
    private Vector3 mCurPos;
    /// <summary>
    /// mDeltaPos, mClipBoxDeltaSize and the image deltas hold end minus begin, and toggleActive
    /// recomputes them each time it runs.
    /// </summary>
    private Vector3 mDeltaPos;
    private float mDelayBegTime;
    private float mDelayEndTime;
    private float mDurationTime;
    private int mStillDepth;
    private int mActiveDepth;
    public List<EventDelegate> onActiveFinish = new List<EventDelegate>();
    public List<EventDelegate> onResetFinish = new List<EventDelegate>();
    private NotifyOtherCell onNotify;

    // clip box
    private UIPanel mClipBox;
    private Vector4 mBegClipBoxSize;
    private Vector4 mEndClipBoxSize;
    private Vector4 mCurClipBoxSize;
    private Vector4 mClipBoxDeltaSize;

    // still image
    private UISprite mStillImage;
    private BoxCollider mCollider;

    // active image
    private UISprite mActiveImage;
    private int mBegActiveImageWidth;
    private int mBegActiveImageHeight;
    private int mEndActiveImageWidth;
    private int mEndActiveImageHeight;
    private int mCurActiveImageWidth;
    private int mCurActiveImageHeight;
    private int mActiveImageDeltaWidth;
    private int mActiveImageDeltaHeight;

    /// <summary>
    /// Linear progress of the open animation, from 0 to 1, before the curve is applied.
    /// </summary>
    private float mFactor;
    
    private static float DELTA_TOGGLE_TIME = 0.02f;

    /// <summary>
    /// Each failed lookup logs an error and returns early, which leaves depths, sizes, positions
    /// and state unset. Image size, clip size and position are applied at their begin values
    /// immediately.
    /// </summary>
    public void initPopupCell(
            string stillImgName, string activeImgName,
            int stillDepth, int activeDepth,
            int begImgW, int begImgH, int endImgW, int endImgH,
            float begClipW, float begClipH, float endClipW, float endClipH,
            Vector3 begPos, Vector3 endPos,
            float duration, float delayBeg, float delayEnd)
    {
        mClipBox = transform.GetComponent<UIPanel>();
        if(null == mClipBox)
        {
            Debug.LogError("game object \"" + gameObject.name + "\" can't find Component UIPanel!");
            return;
        }
        // Soft clipping makes the region set through baseClipRegion crop the cell while it grows.
        mClipBox.clipping = UIDrawCall.Clipping.SoftClip;

        Transform transStillImage = transform.FindChild(stillImgName);
        if(null == transStillImage)
        {
            Debug.LogError("game object \"" + gameObject.name + "\" didn't have still image note!");
            return;
        }
        mStillImage = transStillImage.GetComponent<UISprite>();
        // The collider is taken from the same child as the still sprite, so touches land on that
        // image.
        mCollider = transStillImage.GetComponent<BoxCollider>();

        Transform transActiveImage = transform.FindChild(activeImgName);
        if(null == transActiveImage)
        {
            Debug.LogError("game object \"" + gameObject.name + "\" didn't have active image note!");
            return;
        }
        mActiveImage = transActiveImage.GetComponent<UISprite>();
        mState = PopupState.HOLD_STILL;

        mStillDepth = stillDepth;
        mActiveDepth = activeDepth;
        setActiveImageSizeBeg2Eed(begImgW, begImgH, endImgW, endImgH);
        setClipBoxSizeBeg2End(begClipW, begClipH, endClipW, endClipH);
        setPosBeg2End(begPos, endPos);
        setTime(duration, delayBeg, delayEnd);

        // Starts in the still look: still sprite and collider on, active sprite off, panel at the
        // still depth.
        setStill();
    }
    /// <summary>
    /// Must be called before the first toggle, because updatePopupCell evaluates mCurve and both
    /// toggles use mCellId and onNotify.
    /// </summary>
    public void bindPopupCell(int cellId, NotifyOtherCell notify, AnimationCurve animationCurve)
    {
        mCellId = cellId;
        onNotify = notify;
        mCurve = animationCurve;
    }
    public void setActiveImageSizeBeg2Eed(int begW, int begH, int endW, int endH)
    {
        mBegActiveImageWidth = begW;
        mBegActiveImageHeight = begH;
        mEndActiveImageWidth = endW;
        mEndActiveImageHeight = endH;
        // The begin size shows at once; the end size only takes effect through the deltas computed
        // at the next toggleActive.
        setActiveImage(mBegActiveImageWidth, mBegActiveImageHeight);
    }
    public void setClipBoxSizeBeg2End(float begW, float begH, float endW, float endH)
    {
        // Only z and w, the region's size, vary, so the region stays centred at 0,0 of the panel.
        mBegClipBoxSize = new Vector4(0f, 0f, begW, begH);
        mEndClipBoxSize = new Vector4(0f, 0f, endW, endH);
        setClipBox(mBegClipBoxSize);
    }
    public void setPosBeg2End(Vector3 beg, Vector3 end)
    {
        mBegPos = beg;
        mEndPos = end;
        setPos(mBegPos);
    }
    public void setTime(float duration, float delayBeg, float delayEnd)
    {
        mDurationTime = duration;
        mDelayBegTime = delayBeg;
        mDelayEndTime = delayEnd;
    }
    /// <summary>
    /// HOLD_PAUSE and the default branch change only depth and which sprite and collider are
    /// enabled; they do not touch mState.
    /// </summary>
    public void setState(PopupState state)
    {
        switch(state)
        {
            case PopupState.TOGGLE_ACTIVE:
                // 弹开
                toggleActive();
                break;

            case PopupState.TOGGLE_RESET:
                // 释放
                toggleReset();
                break;

            case PopupState.HOLD_PAUSE:
                // 暂停
                setPause();
                break;

            default:
                // 默认停止
                setStill();
                break;
        }
    }

    /// <summary>
    /// State 0 is a release and opens the cell. State 1 is a press, which only raises the panel to
    /// the active depth while the still sprite stays shown. Any other value cancels back to still.
    /// </summary>
    void pressCell(GameObject go, int state)
    {
        if (0 == state)
        {
            Debug.Log("release");
            toggleActive();
        }
        else if (1 == state)
        {
            Debug.Log("press");
            setSelect();
        }
        else
        {
            Debug.Log("cancel");
            setStill();
        }
    }

    /// <summary>
    /// Each frame adds deltaTime / duration to mFactor, and a non-positive duration counts as one
    /// second. For example, a duration of 0.5 and a 0.02 s frame add 0.04 per frame, so the grow
    /// takes about 25 frames. The curve's value is then applied to every delta.
    /// </summary>
    void updatePopupCell()
    {
        if (mState != PopupState.HOLD_ACTIVE)
            return;

        float delta = 1.0f / (mDurationTime > 0 ? mDurationTime : 1.0f);
        mFactor += delta * RealTime.deltaTime;
        mFactor = Mathf.Clamp01(mFactor);
        float factor = mCurve.Evaluate(mFactor);

        // Adding 0.5 before the int cast rounds non-negative values to the nearest whole number. A
        // growth of 40 at factor 0.52 gives 20.8 + 0.5 = 21.3, which becomes 21.
        int imgDeltaW = (int)(mActiveImageDeltaWidth * factor + 0.5f);
        int imgDeltaH = (int)(mActiveImageDeltaHeight * factor + 0.5f);
        Vector3 deltaPos = mDeltaPos * factor;
        Vector4 clipDeltaSize = mClipBoxDeltaSize * factor;

        mCurActiveImageWidth = imgDeltaW + mBegActiveImageWidth;
        mCurActiveImageHeight = imgDeltaH + mBegActiveImageHeight;
        mCurPos = deltaPos + mBegPos;
        mCurClipBoxSize = clipDeltaSize + mBegClipBoxSize;

        setActiveImage(mCurActiveImageWidth, mCurActiveImageHeight);
        setPos(mCurPos);
        setClipBox(mCurClipBoxSize);

        // Clamp01 lets mFactor reach exactly 1, so this runs once per toggle; the state leaves
        // HOLD_ACTIVE and later frames return early.
        if (mFactor >= 1.0f)
        {
            mState = PopupState.TOGGLE_END;
            EventDelegate.Execute(onActiveFinish);
        }
    }
    /// <summary>
    /// Snaps to the begin layout first, so toggling mid-animation restarts from the beginning. It
    /// then recomputes the deltas from the current begin and end values, so setters called since
    /// init take effect. onNotify runs before this cell shows its active sprite. mFactor and
    /// HOLD_ACTIVE are set last, and growth starts on the next Update.
    /// </summary>
    public void toggleActive()
    {
        // 设置状态
        mCurActiveImageWidth = mBegActiveImageWidth;
        mCurActiveImageHeight = mBegActiveImageHeight;
        mCurClipBoxSize = mBegClipBoxSize;
        mCurPos = mBegPos;
        setClipBox(mBegClipBoxSize);
        setActiveImage(mBegActiveImageWidth, mBegActiveImageHeight);
        setPos(mBegPos);

        mClipBoxDeltaSize = mEndClipBoxSize - mBegClipBoxSize;
        mActiveImageDeltaWidth = mEndActiveImageWidth - mBegActiveImageWidth;
        mActiveImageDeltaHeight = mEndActiveImageHeight - mBegActiveImageHeight;
        mDeltaPos = mEndPos - mBegPos;

        if(null != onNotify)     onNotify(mCellId, PopupState.TOGGLE_ACTIVE);
        setActive();

        mFactor = 0;
        mState = PopupState.HOLD_ACTIVE;
    }   
    /// <summary>
    /// Jumps straight back to the begin layout without animating, notifies the owner, and restores
    /// the still look and state. onResetFinish runs only after that, so its handlers see the
    /// settled cell.
    /// </summary>
    public void toggleReset()
    {
        setClipBox(mBegClipBoxSize);
        setActiveImage(mBegActiveImageWidth, mBegActiveImageHeight);
        setPos(mBegPos);

        if(null != onNotify)     onNotify(mCellId, PopupState.TOGGLE_RESET);
        setStill();

        mState = PopupState.HOLD_STILL;

        EventDelegate.Execute(onResetFinish);
    }   

    void setClipBox(Vector4 curSize)
    {
        mClipBox.baseClipRegion = curSize;
    }
    void setActiveImage(int curW, int curH)
    {
        mActiveImage.width = curW;
        mActiveImage.height = curH;
    }
    void setPos(Vector3 pos)
    {
        // mClipBox is on this same object, so this moves the whole cell: sprites and clip region
        // together.
        Transform transCell  = mClipBox.transform;
        transCell.localPosition = pos;
    }

    /// <summary>
    /// Pressed look: the panel is raised to the active depth, but the still sprite and collider
    /// stay on and the active sprite stays hidden.
    /// </summary>
    void setSelect()
    {
        mClipBox.depth = mActiveDepth;

        mActiveImage.enabled = false;
        mCollider.enabled = true;
        mStillImage.enabled = true;
    }
    void setStill()
    {
        mClipBox.depth = mStillDepth;
        mCollider.enabled = true;
        mStillImage.enabled = true;
        mActiveImage.enabled = false;
    }
    void setActive()
    {
        mClipBox.depth = mActiveDepth;

        mActiveImage.enabled = true;
        mCollider.enabled = false;
        mStillImage.enabled = false;
    }
    /// <summary>
    /// Same as setStill but with the collider off, so a paused cell ignores touches while another
    /// cell is open.
    /// </summary>
    void setPause()
    {
        mClipBox.depth = mStillDepth;

        mCollider.enabled = false;
        mStillImage.enabled = true;
        mActiveImage.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        updatePopupCell();
    }
}
