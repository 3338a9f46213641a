/*
 * Drives a recycled grid inside a scroll panel. It keeps only enough item objects to cover the
 * visible area plus one or two spare lines, and as the clip region moves, items that leave one
 * edge are shifted to the opposite edge and refilled with a new data index. initItemManager must
 * run first to store the layout, the callbacks and the panel components. loadItemManager then
 * sizes the pool through resizeItem and lays it out with the reposition methods. Active items live
 * in mItemList and hidden spares in mItemCacheList, and every path that grows or shrinks the pool
 * moves objects between the two lists.
 */
using UnityEngine;
using System;

public class BaseItemManager : MonoBehaviour
{
    private const int MOVE_NONE = 0;                  // 不移动
    private const int MOVE_ROW_NEXT = 1;              // 竖着滚动 向下移动一行 (横着滚动 向右移动一列)
    private const int MOVE_ROW_PREV = 2;              // 竖着滚动 向上移动一行 (横着滚动 向左移动一列)
    private const int MOVE_COL_NEXT = 3;              // 竖着滚动 向右移动一列 (横着滚动 向下移动一行)
    private const int MOVE_COL_PREV = 4;              // 竖着滚动 向左移动一列 (横着滚动 向上移动一行)
    private const float DEFAULT_MOVE_TIME = 0.3f;     // 移动item时间太短滚动条会抖动，设置一个最小值
    private const int DEFAULT_MOVE_COUNT = 1;         // 默认移动一步

    public static int ALIGN_NONE = -1;                // 不会自动对齐
    public static int ALIGN_CENTER = 0;               // 自己判断Center选择对齐
    public static int ALIGN_TOPLEFT = 1;              // 自动左侧对齐

    /// <summary>
    /// The bind callback runs once for each newly cloned or rebuilt item. The set callback (next
    /// field) runs every time an item is given a data index.
    /// </summary>
    private BindPrefab mBindPrefab;
    private SetPrefab mSetPrefab;

    /// <summary>
    /// When assigned, it is invoked with this GameObject at the end of every loadItemManager call.
    /// </summary>
    public RegisterItemMgr mRegItemMgr;

    /// <summary>
    /// Active item objects currently placed in the grid; each carries the data index it shows in
    /// dataId.
    /// </summary>
    public BetterList<NorvaniaItem> mItemList = new BetterList<NorvaniaItem>();
    /// <summary>
    /// Deactivated items kept for reuse. Both growing paths take from the end of this list before
    /// cloning a new prefab.
    /// </summary>
    public BetterList<NorvaniaItem> mItemCacheList = new BetterList<NorvaniaItem>();

    private UnityEngine.Object objPrefab;
    /// <summary>
    /// Clip offset seen on the previous clip-move callback; the difference from it tells the scroll
    /// direction.
    /// </summary>
    private Vector2 prevClipOffset;

    private string mPrefabName;
    private Transform mTransSelf;
    private UIPanel mPanel;
    private UIScrollView mScrollView;

    private bool vertical = true;
    /// <summary>
    /// One of ALIGN_NONE, ALIGN_CENTER or ALIGN_TOPLEFT, applied by onDragFinished after a drag.
    /// </summary>
    private int mAlign;
    /// <summary>
    /// Data index treated as the first shown one; it is set by layout, by recycling and by realign.
    /// </summary>
    private int mCurFirstDataId;
    /// <summary>
    /// Number of data entries. It stays -1 until the first loadItemManager, which uses that value
    /// to tell a first load apart.
    /// </summary>
    private int sizeTruly = -1;
    private SpringPanel.OnFinished mDragFinished;

    private bool initialization = false;
    /// <summary>
    /// Set by itemNeedTruly when the view length is an exact multiple of the cell size; realign
    /// uses it to choose how many spare lines to allow.
    /// </summary>
    private bool fullItem = false;

    // Next & Prev & LeftRight & UpDown //
    private int moveState = MOVE_NONE;
    /// <summary>
    /// Progress of a scripted move from 0 to 1, advanced in Update.
    /// </summary>
    private float curMoveTime = 0f;
    private float maxMoveTime = 0f;
    private int maxMoveCount = DEFAULT_MOVE_COUNT;
    private SpringPanel.OnFinished mMoveFinished;
    // General Grid Info //
    protected int column = 1;
    protected int row = 1;
    protected int cellWidth = 0;
    protected int cellHeight = 0;

    public delegate void BindPrefab(NorvaniaItem _item);
    public delegate void SetPrefab(int _dataId, NorvaniaItem _item);

    // item管理者需要知道可用知道item数
    public delegate void RegisterItemMgr(GameObject go);

    public void initItemManager(string _prefabName,
        int _column, int _row, int _cellWidth, int _cellHeight,
        int _vertical, object _bind, object _set, int _align)
    {
        // Only the first call takes effect; later calls return at once.
        if (initialization) return;
        initialization = true;

        // Initialization
        mPrefabName = _prefabName;
        column = _column;
        row = _row;
        cellWidth = _cellWidth;
        cellHeight = _cellHeight;
        // Any nonzero _vertical selects vertical scrolling and zero selects horizontal.
        vertical = (_vertical == 0 ? false : true);
        // A Lua function is wrapped in a delegate. Otherwise the object must already be a
        // BindPrefab, because any other type leaves the callback null.
        if (_bind is LuaInterface.LuaFunction)
        {
            mBindPrefab = (NorvaniaItem _item) => ((LuaInterface.LuaFunction)_bind).Call(new object[] { _item });
        }
        else
        {
            mBindPrefab = _bind as BindPrefab;
        }
        if (_set is LuaInterface.LuaFunction)
        {
            mSetPrefab = (int _dataId, NorvaniaItem _item) => ((LuaInterface.LuaFunction)_set).Call(new object[] { _dataId, _item });
        }
        else
        {
            mSetPrefab = _set as SetPrefab;
        }
        mAlign = _align;
        mTransSelf = this.transform;
        // The UIPanel and UIScrollView are fetched from this same GameObject, so both must be
        // present before this call.
        mPanel = mTransSelf.GetComponent<UIPanel>();
        mScrollView = mTransSelf.GetComponent<UIScrollView>();

        if (vertical)
        {
            // Clip moves drive item recycling, drag end drives alignment, and movement is locked
            // to the chosen axis.
            mPanel.onClipMove = onVertical;
            mScrollView.onDragFinished = onDragFinished;
            mScrollView.movement = UIScrollView.Movement.Vertical;
        }
        else
        {
            mPanel.onClipMove = onHorizontal;
            mScrollView.onDragFinished = onDragFinished;
            mScrollView.movement = UIScrollView.Movement.Horizontal;
        }
    }

    // 加载Item列表及定位
    public int[] loadItemManager(int _itemSize, int _firstDataId = 0, bool _resetPos = false)
    {
        if (_resetPos)
        {
            // Resetting puts the clip offset and the panel position back to zero so the list
            // starts at its origin.
            mPanel.clipOffset = new Vector2(0, 0);
            transform.localPosition = new Vector3(0, 0, 0);
        }

        // Returns the data count before this call (or the new count on a first load) and the first
        // data index before repositioning. For example, reloading 10 entries over 25 whose first
        // row starts at 12 gives {25, 12}.
        int[] rtnVal = new int[2];                          // 实用性dataId数量
        // Negative sizes are treated as an empty list.
        if (_itemSize < 0) _itemSize = 0;
        if (sizeTruly == -1)
        {
            rtnVal[0] = _itemSize;
        }
        else
        {
            rtnVal[0] = sizeTruly;
        }
        rtnVal[1] = mCurFirstDataId;
        // The pool is resized before layout because the reposition methods iterate mItemList and
        // read sizeTruly.
        resizeItem(_itemSize);
        if (vertical)
        {
            repositionVerticalItem(_firstDataId);
        }
        else
        {
            repositionHorizontalItem(_firstDataId);
        }

        if (mRegItemMgr != null)
        {
            mRegItemMgr(this.gameObject);
        }
        return rtnVal;
    }

    // 设置ClipBox的大小
    public void setClipBoxSize(int width, int height)
    {
        // Before initItemManager has found the panel this does nothing; otherwise the clip
        // rectangle is centred on the panel origin.
        if (mPanel != null)
        {
            mPanel.baseClipRegion = new Vector4(0f, 0f, (float)width, (float)height);
        }
    }

    // 动态增加item
    public void addItem()
    {
        // A pooled item is added only while the data count is below what the view needs, taken
        // from the cache when possible. Once the pool covers the view, only the count grows, and
        // the grid is then laid out again from the current first index.
        if (sizeTruly < itemNeedTruly())
        {
            int itemCount = mItemCacheList.size;
            if (itemCount > 0)
            {
                NorvaniaItem tmpItem = mItemCacheList[itemCount - 1];
                tmpItem.goRoot.SetActive(true);
                mItemList.Add(tmpItem);
                mItemCacheList.Pop();
            }
            else
            {
                NorvaniaItem clone = new NorvaniaItem(mPrefabName, getPrefabClone(), mTransSelf);
                mBindPrefab(clone);
                mItemList.Add(clone);
            }
        }
        sizeTruly++;
        if (vertical)
        {
            repositionVerticalItem(mCurFirstDataId);
        }
        else
        {
            repositionHorizontalItem(mCurFirstDataId);
        }
    }

    // 动态删除item
    public void delItem()
    {
        // An empty list is left unchanged.
        if (sizeTruly < 1)
        {
            return;

        }
        // While the count does not exceed what the view needs, the pool holds one item per entry,
        // so the last active item is hidden and cached to keep the pool matching the count.
        if (sizeTruly <= itemNeedTruly())
        {
            NorvaniaItem tmpItem = mItemList[mItemList.size - 1];
            mItemCacheList.Add(tmpItem);
            tmpItem.goRoot.SetActive(false);
            mItemList.Pop();
        }
        sizeTruly--;
        if (vertical)
        {
            repositionVerticalItem(mCurFirstDataId);
        }
        else
        {
            repositionHorizontalItem(mCurFirstDataId);
        }
    }

    // 运行时动态改变设值函数
    public void resetSetPrefab(SetPrefab _newSet)
    {
        // A null callback is ignored. Items keep their current content until they are next filled.
        if (_newSet != null)
        {
            if (_newSet != mSetPrefab)
            {
                mSetPrefab = _newSet;
            }
        }
    }

    // 运行时动态改变绑定函数(可修改PrefabName, 函数中Bind调用YexItem.resetPrefab)
    // 由修改的Prefab构造新的Item缓存到面板中
    public void resetBindPrefab(string _newPrefabName, BindPrefab _newBind)
    {
        // Nothing changes unless both the prefab name and the bind callback are new and non-empty.
        if (string.IsNullOrEmpty(_newPrefabName)) return;
        if (_newPrefabName == mPrefabName) return;
        if (_newBind == null) return;
        if (_newBind == mBindPrefab) return;

        mPrefabName = _newPrefabName;
        mBindPrefab = _newBind;

        // Every active item gets a fresh clone, is bound again and is refilled with its current
        // data index.
        for (int i = 0; i < mItemList.size; ++i)
        {
            NorvaniaItem norvaniaItem = mItemList[i];
            norvaniaItem.resetPrefab(mPrefabName, getPrefabClone(), mTransSelf);
            mBindPrefab(norvaniaItem);
            mSetPrefab(norvaniaItem.dataId, norvaniaItem);
        }

        // Cached items are rebuilt too, so later reuse shows the new prefab, but their new clones
        // are hidden and not filled.
        for (int i = 0; i < mItemCacheList.size; ++i)
        {
            NorvaniaItem norvaniaItem = mItemCacheList[i];

            GameObject cloneObj = getPrefabClone();
            norvaniaItem.resetPrefab(mPrefabName, cloneObj, mTransSelf);
            mBindPrefab(norvaniaItem);
            cloneObj.SetActive(false);
        }
    }

    // 运行时动态改变滚动完成回调函数
    public void resetDragFinished(SpringPanel.OnFinished _newFinished)
    {
        if (_newFinished != null)
        {
            if (_newFinished != mDragFinished)
            {
                mDragFinished = _newFinished;
            }
        }
    }

    /// <summary>
    /// Returns the data count, which is -1 before the first load.
    /// </summary>
    public int curItemCount() { return sizeTruly; }
    public int curFirstDataId() { return mCurFirstDataId; }

    public NorvaniaItem getNorvaniaItem(int _id)
    {
        int neededItem = itemNeedTruly();
        // When the view needs more items than there are entries, the pool holds one item per entry
        // and layout gives item i data index i. In that case _id is used directly as a list index.
        if (neededItem > sizeTruly)
        {
            if (_id >= 0 && _id < sizeTruly)
            {
                return mItemList[_id];
            }
            return null;
        }

        // Otherwise the pool is searched for the item currently showing _id; null means that entry
        // is scrolled out of view.
        for (int i = 0; i < mItemList.size; ++i)
        {
            NorvaniaItem item = mItemList[i];
            if (item.dataId == _id)
            {
                return item;
            }
        }
        return null;
    }

    #region 回调函数

    // 垂直方向回调函数
    public void onVertical(UIPanel panel)
    {
        Vector2 clipOffset = panel.clipOffset;
        clipOffset = mTransSelf.InverseTransformPoint(clipOffset);

        float yOffset = clipOffset.y - prevClipOffset.y;
        // This is the number of rows in the pool, so a recycled item jumps by the whole pool
        // height. Example: with 2 columns, 100-unit cells and a 250-unit view there are 4 pool
        // rows, and when the y offset drops, item 1 whose cell is above the top moves 400 units
        // down to show index 9, provided 9 is below the data count.
        int neededItem = itemNeedTruly() / column;
        Vector3[] localCorners = getLocalCorners();
        // Corner 1 supplies the top edge and corner 3 the bottom edge, in this transform's space.
        Vector3 cornerUpLeft = localCorners[1];
        Vector3 cornerDownLeft = localCorners[3];
        bool selfAlign = false;
        if (yOffset < 0f)
        {
            for (int i = 0; i < mItemList.size; ++i)
            {
                NorvaniaItem item = mItemList[i];
                int dataId = neededItem * column + item.dataId;
                if (dataId < sizeTruly)
                {
                    // Item positions mark each cell's top-left, so this holds once the whole cell
                    // is above the visible top edge.
                    if (item.tRoot.localPosition.y - cellHeight >= cornerUpLeft.y)
                    {
                        Vector3 lPos = item.tRoot.localPosition;
                        lPos.y -= (neededItem * cellHeight);
                        item.tRoot.localPosition = lPos;
                        item.dataId = dataId;

                        mSetPrefab(item.dataId, item);
                        selfAlign = true;
                    }
                }
            }
        }
        else if (yOffset > 0f)
        {
            for (int i = 0; i < mItemList.size; ++i)
            {
                NorvaniaItem item = mItemList[i];
                int dataId = -neededItem * column + item.dataId;
                // At the start of the data the new index would go below zero, so those items stay
                // put.
                if (dataId >= 0)
                {
                    // The cell's top is at or below the bottom edge, so the whole cell has left
                    // the view.
                    if (item.tRoot.localPosition.y <= cornerDownLeft.y)
                    {
                        Vector3 lPos = item.tRoot.localPosition;
                        lPos.y += (neededItem * cellHeight);
                        item.tRoot.localPosition = lPos;
                        item.dataId = dataId;

                        mSetPrefab(item.dataId, item);
                        selfAlign = true;
                    }
                }
            }
        }

        // The first index is recomputed only when something was actually recycled.
        if (selfAlign)
        {
            ResetLocateFirstItemId();
        }
        prevClipOffset = clipOffset;
    }

    // 横向回调函数
    public void onHorizontal(UIPanel panel)
    {
        Vector2 clipOffset = panel.clipOffset;
        clipOffset = mTransSelf.InverseTransformPoint(clipOffset);

        float xOffset = clipOffset.x - prevClipOffset.x;
        // Mirror of the vertical case along x: this is the number of pool columns. When the x
        // offset grows, an item whose right edge is at or left of the left edge jumps right by the
        // pool width. When the offset shrinks, an item whose left edge reaches the right edge
        // jumps left.
        int neededItem = itemNeedTruly() / row;
        Vector3[] localCorners = getLocalCorners();
        // Here corner 1 gives the left edge and corner 3 the right edge.
        Vector3 cornerUpLeft = localCorners[1];
        Vector3 cornerDownLeft = localCorners[3];
        bool selfAlign = false;
        if (xOffset > 0f)
        {
            for (int i = 0; i < mItemList.size; ++i)
            {
                NorvaniaItem item = mItemList[i];
                int dataId = neededItem * row + item.dataId;
                if (dataId < sizeTruly)
                {
                    if (item.tRoot.localPosition.x + cellWidth <= cornerUpLeft.x)
                    {
                        Vector3 lPos = item.tRoot.localPosition;
                        lPos.x += (neededItem * cellWidth);
                        item.tRoot.localPosition = lPos;
                        item.dataId = dataId;

                        mSetPrefab(item.dataId, item);
                        selfAlign = true;
                    }
                }
            }
        }
        else if (xOffset < 0f)
        {
            for (int i = 0; i < mItemList.size; ++i)
            {
                NorvaniaItem item = mItemList[i];
                int dataId = -neededItem * row + item.dataId;
                if (dataId >= 0)
                {
                    if (item.tRoot.localPosition.x >= cornerDownLeft.x)
                    {
                        Vector3 lPos = item.tRoot.localPosition;
                        lPos.x -= (neededItem * cellWidth);
                        item.tRoot.localPosition = lPos;
                        item.dataId = dataId;

                        mSetPrefab(item.dataId, item);
                        selfAlign = true;
                    }
                }
            }
        }

        if (selfAlign)
        {
            ResetLocateFirstItemId();
        }
        prevClipOffset = clipOffset;
    }

    // 重新定位第一个item显示的id
    private void ResetLocateFirstItemId()
    {
        // Takes the smallest data index in the pool and rounds it down to the start of its line;
        // for example, 7 with 3 per line gives 6.
        int nFirstDataId = int.MaxValue;
        for (int i = 0; i < mItemList.size; ++i)
        {
            NorvaniaItem item = mItemList[i];
            if (item.dataId < nFirstDataId)
            {
                nFirstDataId = item.dataId;
            }
        }

        int lineColumn = vertical ? column : row;
        mCurFirstDataId = nFirstDataId - (nFirstDataId % lineColumn);
    }

    // 不可以拖动的位置1.对齐
    public void onDragFinished()
    {
        // The panel snaps only when an alignment mode other than ALIGN_NONE was given at init.
        if (mAlign != ALIGN_NONE)
        {
            realign(getAlignPoint(mAlign));
        }
    }

    // 获取对齐方式
    private Vector3 getAlignPoint(int alignTy)
    {
        Vector3[] panelCorners = mScrollView.panel.worldCorners;
        // ALIGN_CENTER yields the panel's world centre, the midpoint of corners 0 and 2. Any other
        // value yields corner 1, the top-left.
        if (alignTy == ALIGN_CENTER)
        {
            return (panelCorners[2] + panelCorners[0]) * 0.5f;
        }
        return panelCorners[1];
    }

    #endregion

    #region 举例函数

    // 获取预制件的复制
    private GameObject getPrefabClone()
    {
        // Each pooled item is built around one object returned here for the current prefab name.
        return GameTools.LoadUI(mPrefabName, false);
    }

    // 取中间也给item个数，目的是不要浪费资源
    private int itemNeedTruly()
    {
        // Counts the whole lines that fit in the view and adds one spare line on an exact fit or
        // two otherwise, then multiplies by the cells per line. Example: a 300-unit view with
        // 100-unit cells gives 3+1 rows and a 250-unit view gives 2+2 rows, so with 2 columns both
        // need 8 items.
        if (vertical)
        {
            Vector3[] localCorners = getLocalCorners();
            Vector3 cornerUpLeft = localCorners[1];
            Vector3 cornerDownLeft = localCorners[3];
            // The view length is truncated to whole units before dividing.
            int distance = (int)(cornerUpLeft.y - cornerDownLeft.y);
            int itemHigh = distance / cellHeight;
            int itemCutRow = distance % cellHeight;
            if (itemCutRow == 0)
            {
                ++itemHigh;
                fullItem = true;
            }
            else
            {
                itemHigh += 2;
                fullItem = false;
            }
            return itemHigh * column;
        }
        else
        {
            Vector3[] localCorners = getLocalCorners();
            Vector3 cornerUpLeft = localCorners[1];
            Vector3 cornerDownLeft = localCorners[3];
            int distance = (int)(cornerDownLeft.x - cornerUpLeft.x);
            int itemWidth = distance / cellWidth;
            int itemCutColumn = distance % cellWidth;
            if (itemCutColumn == 0)
            {
                ++itemWidth;
                fullItem = true;
            }
            else
            {
                itemWidth += 2;
                fullItem = false;
            }
            return itemWidth * row;
        }
    }

    // 重新调整size，inxed改变时执行
    private void resizeItem(int _newItemSize)
    {
        // Brings the active pool to the smaller of the new count and the needed count, then stores
        // the new count. When the count shrinks but stays at or above the needed count, the pool
        // is left as is.
        int neededItem = itemNeedTruly();

        // 缓存item
        if (_newItemSize > sizeTruly || _newItemSize < neededItem)
        {
            // Surplus items beyond the new count are taken from the end of the list, hidden and
            // moved to the cache.
            if (_newItemSize < mItemList.size)
            {
                for (int i = _newItemSize, len = mItemList.size - 1; len >= i; --len)
                {
                    NorvaniaItem tmpItem = mItemList[len];
                    mItemCacheList.Add(tmpItem);
                    tmpItem.goRoot.SetActive(false);
                    mItemList.Pop();
                }
            }
            else if (_newItemSize > mItemList.size)
            {
                // The pool grows up to the needed count, or only up to the data count when that is
                // smaller.
                int toNewItemCount = (_newItemSize >= neededItem ? (neededItem - mItemList.size) : (_newItemSize - mItemList.size));
                if (toNewItemCount > 0)
                {
                    // 先重用
                    int subValue = toNewItemCount - mItemCacheList.size;
                    // subValue is how many items must still be cloned after the cache is used.
                    // When it is negative the cache has more than enough, so the loop stops early.
                    // Example: needing 5 with 3 cached reuses 3 and clones 2, while needing 2 with
                    // 3 cached starts at index 1 and reuses 2.
                    for (int i = (subValue < 0 ? -subValue : 0), len = mItemCacheList.size - 1; len >= i; --len)
                    {
                        NorvaniaItem tmpItem = mItemCacheList[len];
                        tmpItem.goRoot.SetActive(true);
                        mItemList.Add(tmpItem);
                        mItemCacheList.Pop();
                    }
                    // 再新建
                    for (int i = 0; i < subValue; ++i)
                    {
                        NorvaniaItem clone = new NorvaniaItem(mPrefabName, getPrefabClone(), mTransSelf);
                        mBindPrefab(clone);
                        mItemList.Add(clone);
                    }
                }
            }
        }
        sizeTruly = _newItemSize;
    }

    // 竖直方向位置重定位
    private void repositionVerticalItem(int _firstDataId)
    {
        // Places every pooled item row by row from the panel's top-left with consecutive data
        // indices. An out-of-range start is first pulled back to the last entry.
        if (_firstDataId > sizeTruly - 1)
        {
            _firstDataId = sizeTruly - 1;
        }

        int _dataId, _len, _xOffset, _yOffset, _curColumn;
        Vector3[] localCorners = getLocalCorners();
        Vector3 cornerUpLeft = localCorners[1];
        Vector3 cornerDownLeft = localCorners[3];

        float xDiff = cornerDownLeft.x - cornerUpLeft.x;
        // If the view is narrower than the grid by more than half a cell, the cell width is shrunk
        // for good. For example, a 450-unit view with 3 columns of 200 gives 150.
        if (xDiff < ((float)column - 0.5f) * cellWidth)
        {
            cellWidth = (int)xDiff / column;
        }

        // 行数据统一
        _curColumn = _firstDataId % column;
        // The start is rounded down to the beginning of its row; for example, 7 with 3 columns
        // becomes 6.
        if (_curColumn != 0) _firstDataId -= _curColumn;
        mCurFirstDataId = _firstDataId;

        // When the pool holds every entry and they fit with a spare row to spare, the grid is laid
        // out from index 0 and the requested start is ignored.
        if (sizeTruly == mItemList.size && sizeTruly <= (itemNeedTruly() - column))
        {
            _dataId = 0;
            _len = _dataId;
            _yOffset = _dataId;
            _xOffset = _dataId;
            mCurFirstDataId = 0;
        }
        else if (sizeTruly - _firstDataId < mItemList.size)
        {
            // Too few entries remain after the start to fill the pool, so the pool shows the last
            // pool-size entries, starting above the view so the requested row still lands at the
            // top. Example: with 19 entries, 2 columns, 8 items, start 16 and 100-unit cells, the
            // pool begins at index 11 in column 1 with a yOffset of -300.
            _dataId = sizeTruly - mItemList.size;
            _curColumn = _dataId % column;
            _xOffset = _curColumn * cellWidth;
            int subDid = _dataId - _curColumn;
            _yOffset = -((_firstDataId - subDid) / column * cellHeight);
            _len = _curColumn;
        }
        else
        {
            // Otherwise the pool starts at the requested row with no offset.
            _dataId = _firstDataId;
            _len = _yOffset = _xOffset = 0;
        }

        for (int i = 0; i < mItemList.size; ++i)
        {
            NorvaniaItem tmpItem = mItemList[i];

            // Offsets grow right and downward from the top-left corner; a negative y offset places
            // rows above the view.
            Vector3 lPos = cornerUpLeft;
            lPos.x += _xOffset;
            lPos.y -= _yOffset;
            tmpItem.tRoot.localPosition = lPos;
            tmpItem.dataId = _dataId + i;
            mSetPrefab(tmpItem.dataId, tmpItem);

            _xOffset += cellWidth;
            ++_len;
            // After every column cells, the layout wraps to the next row.
            if (_len == column)
            {
                _xOffset = 0;
                _yOffset += cellHeight;
                _len = 0;
            }
        }
    }

    // 横向位置重定位
    private void repositionHorizontalItem(int _firstDataId)
    {
        // Same layout along the other axis: items fill each column top to bottom, then move one
        // cell right, with the start rounded down to a column.
        if (_firstDataId > sizeTruly - 1)
        {
            _firstDataId = sizeTruly - 1;
        }

        int _dataId, _len, _xOffset, _yOffset, _curRow;
        Vector3[] localCorners = getLocalCorners();
        Vector3 cornerUpLeft = localCorners[1];
        Vector3 cornerDownLeft = localCorners[3];

        float yDiff = cornerUpLeft.y - cornerDownLeft.y;
        // Cell height is shrunk to fit when the view is shorter than the grid by more than half a
        // cell.
        if (yDiff < ((float)row - 0.5f) * cellHeight)
        {
            cellHeight = (int)yDiff / row;
        }

        // 行数据统一
        _curRow = _firstDataId % row;
        if (_curRow != 0) _firstDataId -= _curRow;
        mCurFirstDataId = _firstDataId;

        if (sizeTruly == mItemList.size && sizeTruly <= (itemNeedTruly() - row))
        {
            _dataId = 0;
            _len = _dataId;
            _yOffset = _dataId;
            _xOffset = _dataId;
            mCurFirstDataId = 0;
        }
        else if (sizeTruly - _firstDataId < mItemList.size)
        {
            // As in the vertical case, the tail of the data is shown, with the first column placed
            // left of the view so the requested column lands at the left edge.
            _dataId = sizeTruly - mItemList.size;
            _curRow = _dataId % row;
            _yOffset = _curRow * cellHeight;
            int subDid = _dataId - _curRow;
            _xOffset = -((_firstDataId - subDid) / row * cellWidth);
            _len = _curRow;
        }
        else
        {
            _dataId = _firstDataId;
            _len = _yOffset = _xOffset = 0;
        }

        for (int i = 0; i < mItemList.size; ++i)
        {
            NorvaniaItem tmpItem = mItemList[i];

            Vector3 lPos = cornerUpLeft;
            lPos.x += _xOffset;
            lPos.y -= _yOffset;
            tmpItem.tRoot.localPosition = lPos;
            tmpItem.dataId = _dataId + i;
            mSetPrefab(tmpItem.dataId, tmpItem);

            _yOffset += cellHeight;
            ++_len;
            if (_len == row)
            {
                _yOffset = 0;
                _xOffset += cellWidth;
                _len = 0;
            }
        }
    }

    // 重新校准（位置对齐）
    private void realign(Vector3 _alocPoint)
    {
        // Finds the pooled item nearest the alignment point and springs the panel so that item
        // lands on the point. The target is first offset against the current momentum, and the
        // momentum is then cleared.
        Vector3 aloc = _alocPoint - mScrollView.currentMomentum * (mScrollView.momentumAmount * 0.1f);
        mScrollView.currentMomentum = Vector3.zero;
        float target = float.MaxValue;
        int newTotal = sizeTruly;
        int lineColumn = (vertical ? column : row);
        // The count is rounded up to whole lines; for example, 19 entries with 2 per line count as
        // 20.
        int columnLeft = sizeTruly % lineColumn;
        if (columnLeft != 0) newTotal += lineColumn - columnLeft;

        // Highest data index allowed to snap to the point. Example: 20 rounded entries, 8 needed
        // items, no exact fit and 2 per line give 20-8+4 = 16.
        int renderIter = (fullItem ? newTotal - itemNeedTruly() + lineColumn : newTotal - itemNeedTruly() + lineColumn * 2);
        Transform closest = null;
        int closestIdex = 0;
        for (int i = 0, len = mItemList.size; i < len; ++i)
        {
            NorvaniaItem tmpItem = mItemList[i];
            Transform tRoot = tmpItem.tRoot;
            float dist = Vector3.SqrMagnitude(tRoot.position - aloc);
            if (dist < target && tmpItem.dataId <= renderIter)// 如果最后一列比renderIter大说明后面没有数据了
            {
                target = dist;
                closest = tRoot;
                closestIdex = i;
            }
        }

        // 重定位当前第一个显示的id
        if (closestIdex < mItemList.size)
        {
            // If no item qualified, closestIdex stays 0 and item 0 is used. With an empty pool the
            // first index becomes 0 and the method returns before springing.
            mCurFirstDataId = mItemList[closestIdex].dataId;
        }
        else
        {
            mCurFirstDataId = 0;
        }

        if (closest == null && mItemList.size == 0) return;
        if (closest == null) closest = mItemList[0].tRoot;

        Transform trans = mPanel.cachedTransform;
        Vector3 cPos = trans.InverseTransformPoint(closest.position);
        Vector3 toTarget = trans.InverseTransformPoint(_alocPoint);
        // Offset in panel space between the chosen item and the target; the panel moves by its
        // negative.
        Vector3 local = cPos - toTarget;

        // Axes along which the scroll view cannot move are zeroed.
        if (!mScrollView.canMoveHorizontally) local.x = 0f;
        if (!mScrollView.canMoveVertically) local.y = 0f;
        local.z = 0f;

        // Springs with strength 32 and reports completion through the callback set by
        // resetDragFinished.
        SpringPanel.Begin(mPanel.cachedGameObject, trans.localPosition - local, 32f).onFinished = mDragFinished;
    }

    // 获取本地四角坐标
    private Vector3[] getLocalCorners()
    {
        // Converts the panel's four world corners in place to this transform's local space.
        // Callers read index 1 for the top and left edges and index 3 for the bottom and right
        // edges.
        Vector3[] panelCorners = mPanel.worldCorners;
        for (int i = 0; i < 4; ++i)
        {
            Vector3 cPos = panelCorners[i];
            cPos = transform.InverseTransformPoint(cPos);
            panelCorners[i] = cPos;
        }
        return panelCorners;
    }

    #endregion

    #region Move item

    public void Move2NextRow(float moveTime, int moveCount = DEFAULT_MOVE_COUNT)
    {
        // Starts a scripted scroll that Update carries out. A time of 0.01 or less falls back to
        // DEFAULT_MOVE_TIME and a count below 1 becomes 1. Calling any Move method again restarts
        // progress and replaces the direction.
        curMoveTime = 0f;
        maxMoveTime = moveTime <= 0.01f ? DEFAULT_MOVE_TIME : moveTime;
        maxMoveCount = moveCount < 1 ? 1 : moveCount;
        moveState = MOVE_ROW_NEXT;
    }

    public void Move2PrevRow(float moveTime, int moveCount = DEFAULT_MOVE_COUNT)
    {
        curMoveTime = 0f;
        maxMoveTime = moveTime <= 0.01f ? DEFAULT_MOVE_TIME : moveTime;
        maxMoveCount = moveCount < 1 ? 1 : moveCount;
        moveState = MOVE_ROW_PREV;
    }

    public void Move2NextCol(float moveTime, int moveCount = DEFAULT_MOVE_COUNT)
    {
        curMoveTime = 0f;
        maxMoveTime = moveTime <= 0.01f ? DEFAULT_MOVE_TIME : moveTime;
        maxMoveCount = moveCount < 1 ? 1 : moveCount;
        moveState = MOVE_COL_NEXT;
    }

    public void Move2PrevCol(float moveTime, int moveCount = DEFAULT_MOVE_COUNT)
    {
        curMoveTime = 0f;
        maxMoveTime = moveTime <= 0.01f ? DEFAULT_MOVE_TIME : moveTime;
        maxMoveCount = moveCount < 1 ? 1 : moveCount;
        moveState = MOVE_COL_PREV;
    }

    public void MoveCell(float moveTime, int moveCount = DEFAULT_MOVE_COUNT, int moveTy = MOVE_ROW_NEXT)
    {
        // Dispatches by move constant; any other value leaves the current move state unchanged.
        if (moveTy == MOVE_ROW_NEXT)
        {
            Move2NextRow(moveTime, moveCount);
        }
        else if (moveTy == MOVE_ROW_PREV)
        {
            Move2PrevRow(moveTime, moveCount);
        }
        else if (moveTy == MOVE_COL_NEXT)
        {
            Move2NextCol(moveTime, moveCount);
        }
        else if (moveTy == MOVE_COL_PREV)
        {
            Move2PrevCol(moveTime, moveCount);
        }
    }

    public void BindDelegateMoveFinish(object moveFinish)
    {
        // null clears the callback and a Lua function is wrapped. Any object that is not a
        // SpringPanel.OnFinished also leaves it null.
        if (moveFinish == null)
        {
            mMoveFinished = null;
        }
        else if (moveFinish is LuaInterface.LuaFunction)
        {
            mMoveFinished = () => ((LuaInterface.LuaFunction)moveFinish).Call();
        }
        else
        {
            mMoveFinished = moveFinish as SpringPanel.OnFinished;
        }
    }

    void Update()
    {
        if (moveState != MOVE_NONE)
        {
            // Progress grows by a fixed 0.01/maxMoveTime per frame, so a 0.3 time takes about 30
            // frames whatever the frame rate. Each step moves the panel by that fraction of count
            // cells, adding up to count cells overall.
            float moveTimeStep = (0.01f / maxMoveTime);
            curMoveTime += moveTimeStep;
            float xOff = 0f;
            float yOff = 0f;
            if (moveState == MOVE_ROW_NEXT)
            {
                yOff = cellHeight * moveTimeStep * maxMoveCount;
            }
            else if (moveState == MOVE_ROW_PREV)
            {
                yOff = -cellHeight * moveTimeStep * maxMoveCount;
            }
            else if (moveState == MOVE_COL_NEXT)
            {
                xOff = -cellWidth * moveTimeStep * maxMoveCount;
            }
            else if (moveState == MOVE_COL_PREV)
            {
                xOff = cellWidth * moveTimeStep * maxMoveCount;
            }
            Vector3 mv = new Vector3(xOff, yOff, 0f);
            mScrollView.MoveRelative(mv);

            // On completion the panel snaps to the top-left regardless of mAlign, then the move
            // callback runs.
            if (curMoveTime >= 1f)
            {
                moveState = MOVE_NONE;
                realign(getAlignPoint(ALIGN_TOPLEFT));
                if (mMoveFinished != null)
                {
                    mMoveFinished();
                }
            }
        }
    }

    #endregion
}
