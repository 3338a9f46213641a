/*
 * Owns a group of PopupCells and keeps only one popped open at a time. It initialises every cell
 * with a shared active depth, timing and curve, and numbers the cells in the order they are added.
 * When a cell reports TOGGLE_ACTIVE the others are paused, and on TOGGLE_RESET they return to
 * still. initPopupMenu must run before addPopupCell. mRegCell lets an outside caller hook each new
 * cell, and further helpers find a cell by its object or attach finish callbacks to every listed
 * cell.
 */
using UnityEngine;

public class PopupMenu : MonoBehaviour
{
    public delegate void RegisterPopupCell(GameObject goMenu, PopupCell cell);

    public RegisterPopupCell mRegCell;

    /// <summary>
    /// Keyframes (0,0) and (1,1) with slope 1 at both ends form a straight ramp, so cells open at
    /// constant speed unless the curve is edited.
    /// </summary>
    public AnimationCurve animationCurve = new AnimationCurve(
                new Keyframe(0f, 0f, 0f, 1f),
                new Keyframe(1f, 1f, 1f, 0f));

    private int mActiveDepth;
    private float mDuration;
    private float mDelayBeg;
    private float mDelayEnd;

    /// <summary>
    /// The next id to hand out. It starts at 0 and grows by one per added cell, so each id equals
    /// the cell's index in cellList.
    /// </summary>
    private int dCellId;
    private BetterList<PopupCell> cellList = new BetterList<PopupCell>();

    public void initPopupMenu(int activeDepth, float duration,
                             float delayBeg, float delayEnd)
    {
        // 自身
        mActiveDepth = activeDepth;

        // cell
        mDuration = duration;
        mDelayBeg = delayBeg;
        mDelayEnd = delayEnd;
        dCellId = 0;
    }
    /// <summary>
    /// goCell must already carry a PopupCell. Active depth, duration and delays come from
    /// initPopupMenu.
    /// </summary>
    public void addPopupCell(GameObject goCell, int stillDepth,
                             string stillImgName, string activeImgName,
                             int begImgW, int begImgH, int endImgW, int endImgH,
                             float begClipW, float begClipH, float endClipW, float endClipH,
                             float begPosX, float begPosY, float begPosZ, float endPosX, float endPosY, float endPosZ)
    {
        PopupCell popCell = goCell.GetComponent<PopupCell>();
        Vector3 begPos = new Vector3(begPosX, begPosY, begPosZ);
        Vector3 endPos = new Vector3(endPosX, endPosY, endPosZ);

        popCell.initPopupCell(stillImgName, activeImgName,
                              stillDepth, mActiveDepth,
                              begImgW, begImgH, endImgW, endImgH,
                              begClipW, begClipH, endClipW, endClipH,
                              begPos, endPos,
                              mDuration, mDelayBeg, mDelayEnd);
        popCell.bindPopupCell(dCellId, ProcCellState, animationCurve);
        cellList.Add(popCell);

        ++dCellId;

        // mRegCell is optional; when set, it runs after the cell is initialised, bound and listed.
        if(null != mRegCell)
        {
            // 回调注册
            mRegCell(gameObject, popCell);
        }
    }
    /// <summary>
    /// Relies on each id equalling its index. When cell 2 opens, every other cell gets HOLD_PAUSE,
    /// and when cell 2 resets they get HOLD_STILL. The reporting cell is skipped, and other states
    /// are ignored.
    /// </summary>
    private void ProcCellState(int cellId, PopupCell.PopupState state)
    {
        int cellSize = cellList.size;
        for (int i = 0; i < cellSize; ++i)
        {
            PopupCell cell = cellList[i];
            if (cellId != i)
            {
                if (PopupCell.PopupState.TOGGLE_ACTIVE == state)
                {
                    // 暂停
                    cell.setState(PopupCell.PopupState.HOLD_PAUSE);
                }
                else if (PopupCell.PopupState.TOGGLE_RESET == state)
                {
                    cell.setState(PopupCell.PopupState.HOLD_STILL);
                }
            }
        }
    }

    /// <summary>
    /// Linear search by GameObject; returns null when no listed cell matches.
    /// </summary>
    public PopupCell getPopupCell(GameObject go)
    {
        int cellSize = cellList.size;
        for (int i = 0; i < cellSize; ++i)
        {
            PopupCell cell = cellList[i];
            if (cell.gameObject == go)
                return cell;
        }

        return null;
    }

    /// <summary>
    /// Only cells already added receive the delegate, and calling this again adds it a second time.
    /// </summary>
    public void bindAllOnActiveFinish(EventDelegate ed)
    {
        int cellSize = cellList.size;
        for (int i = 0; i < cellSize; ++i)
        {
            PopupCell cell = cellList[i];
            cell.onActiveFinish.Add(ed);
        }
    }
    public void bindAllOnResetFinish(EventDelegate ed)
    {
        int cellSize = cellList.size;
        for(int i=0; i<cellSize; ++i)
        {
            PopupCell cell = cellList[i];
            cell.onResetFinish.Add(ed);
        }
    }

    void updatePopupMenu()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
