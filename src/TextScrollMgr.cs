/*
 * Keeps a clipped NGUI scroll panel filled with label entries built from one prefab.
 * initItemManager must run first: it records the clip box, the layout direction and the bind and
 * set callbacks, which can be Lua functions or C# delegates. After that, addItem grows the list at
 * the end and delItem shrinks it from the front. Each new entry is bound, filled using its index
 * as dataId and, in vertical mode, placed directly under the previous one, while a running total
 * of printed label heights or widths is kept. locate2Last uses that total to shift the panel so
 * the newest entries show at the bottom of the clip box.
 */
using System.Collections;
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>滚动列表管理
/// 创建不放在Item上的脚本上以方便添加不同的预设
/// </summary>
public class TextScrollMgr : MonoBehaviour
{
    /// <summary>
    /// Entries in display order. Index i always holds the entry whose dataId is i, because delItem
    /// renumbers the survivors after removing from the front.
    /// </summary>
    public ArrayList mItemList = new ArrayList();
    /// <summary>
    /// Optional hook, called with this GameObject after every addItem batch.
    /// </summary>
    public RegisterItemMgr mRegItemMgr;
    private Object objPrefab;
    /// <summary>容器裁剪偏移</summary>
    private Vector2 prevClipOffset;
    /// <summary>预设名</summary>
    private string mPrefabName;
    /// <summary>容器本身Transform</summary>
    private Transform mTransSelf;
    /// <summary>容器Panel</summary>
    private UIPanel mPanel;
    /// <summary>垂直排版容器</summary>
    private UIScrollView mScrollView;
    /// <summary>物件绑定</summary>
    private BindPrefab mBindPrefab; 
    /// <summary>单个物件数据设置</summary>
    private SetPrefab mSetPrefab;

    /// <summary>
    /// Count of live entries; addItem and delItem keep it equal to mItemList.Count.
    /// </summary>
    private int sizeTruly;
    /// <summary>
    /// Set by the first initItemManager call, so later calls are ignored and the first
    /// configuration stays.
    /// </summary>
    private bool initialization = false;
    private bool vertical = true;

    /// <summary>固定的滚动显示白盒宽度</summary>
    private int fixedWidth;
    /// <summary>固定的滚动显示白盒高度</summary>
    private int fixedHeight;
    /// <summary>垂直排版物件总高度</summary>
    private int itemsHeight;
    /// <summary>水平排版物件总宽度</summary>
    private int itemsWidth;
    /// <summary>白盒显示位置x</summary>
    private int positionX;
    /// <summary>白盒显示位置y</summary>
    private int positionY;
    /// <summary>物件绑定 回调</summary>
    public delegate void BindPrefab(NorvaniaItem _item);

    public delegate void SetPrefab(int _dataId, NorvaniaItem _item);

    public delegate void RegisterItemMgr(GameObject go);
    /// <summary>
    /// Any nonzero _vertical selects vertical layout. _bind and _set may each be a LuaFunction,
    /// which is wrapped in a delegate passing the same arguments, or a BindPrefab or SetPrefab
    /// delegate; any other type makes the cast yield null.
    /// </summary>
    public void initItemManager(string _prefabName, int _posX, int _posY, int _width, int _height, int _vertical, object _bind, object _set)
    {
        if (initialization)
            return;
        initialization = true;

        mPrefabName = _prefabName;
        fixedWidth = _width;
        fixedHeight = _height;
        itemsHeight = 0;
        itemsWidth = 0;
        positionX = _posX;
        positionY = _posY;
        vertical = _vertical == 0 ? false : true;

        if (_bind is LuaInterface.LuaFunction)
        {
            LuaInterface.LuaFunction bind_f = _bind as LuaInterface.LuaFunction;
            mBindPrefab = (NorvaniaItem _item) => {
                bind_f.Call(_item);
            };
        }
        else
        {
            this.mBindPrefab = _bind as BindPrefab;
        }

        if (_set is LuaInterface.LuaFunction)
        {
            LuaInterface.LuaFunction set_f = _set as LuaInterface.LuaFunction;
            mSetPrefab = (int _dataId, NorvaniaItem _item) => {
                set_f.Call(_dataId, _item);
            };
        }
        else
        {
            this.mSetPrefab = _set as SetPrefab;
        }

        mTransSelf = transform;
        // The container starts at (_posX, _posY); locate2Last later offsets from this same
        // position.
        mTransSelf.localPosition = new Vector3(this.positionX, this.positionY);
        // The UIPanel and UIScrollView are taken from this same GameObject.
        mPanel = mTransSelf.GetComponent<UIPanel>();
        // The clip box is centred on the panel origin with the fixed size, so a 400 by 300 box
        // spans x from -200 to 200 and y from -150 to 150.
        mPanel.baseClipRegion = new Vector4(0, 0, fixedWidth, fixedHeight);

        mScrollView = mTransSelf.GetComponent<UIScrollView>();
        if (vertical)
        {
            mScrollView.movement = UIScrollView.Movement.Vertical;
        }
        else
        {
            mScrollView.movement = UIScrollView.Movement.Horizontal;
        }
    }

    /// <summary>物件列表初始化</summary>
    /// <param name="_itemSize">需要显示的物件数</param>
    /// <param name="_firstDataId">首个物件的DataId</param>
    public void loadItemManager(int _itemSize, int _firstDataId)
    {
        resizeItem(_itemSize);
    }

    /// <summary>设置裁剪框大小</summary>
    public void setClipBoxSize(int width,int height)
    {
        if (mPanel != null)
            mPanel.baseClipRegion = new Vector4(0, 0, width, height);
    }

    /// <summary>
    /// Counts below 1 do nothing.
    /// </summary>
    public void addItem(int addSize = 1)
    {
        if(addSize < 1)
        {
            return;
        }
        for (int i = 0; i < addSize; i++)
        {
            // Each entry is a fresh prefab clone under the container and takes the current count
            // as its dataId, so ids run 0, 1, 2 in list order.
            NorvaniaItem item = new NorvaniaItem(mPrefabName, getPrefabClone(), mTransSelf);
            item.dataId = sizeTruly;
            // Binding runs before the set callback, which receives the dataId together with the
            // bound entry.
            mBindPrefab(item);
            mSetPrefab(item.dataId, item);
            mItemList.Add(item);
            sizeTruly++;
            
            if (vertical)
            {
                // The entry is placed before its own height is added, because placement reads only
                // the previous entry's position and height.
                repositionVerticalItem(item.dataId, item);
                // An entry adds its printed label height plus 10; a label 24 high adds 34.
                this.itemsHeight += (int)getPerItemHeight(item);
            }
            else
            {
                // Horizontal mode only accumulates width here; no entry is moved.
                this.itemsWidth += (int)getPerItemWidth(item);
            }
        }
        if (mRegItemMgr != null)
            mRegItemMgr(gameObject);
    }

    /// <summary>
    /// Removes entries from the front, oldest first. A count below 1 is treated as 1, and a count
    /// above the current size is clamped, so delItem(5) with 3 entries removes all 3. An empty list
    /// returns at once.
    /// </summary>
    public void delItem(int delSize = 1)
    {
        if (sizeTruly < 1)
        {
            return;
        }
        if(delSize < 1)
        {
            delSize = 1;
        }
        if(sizeTruly < delSize)
        {
            delSize = sizeTruly;
        }
        for (int i = 0; i < delSize; i++)
        {
            NorvaniaItem item = mItemList[0] as NorvaniaItem;
            if (vertical)
            {
                itemsHeight -= (int)getPerItemHeight(item);
            }
            else
            {
                itemsWidth -= (int)getPerItemWidth(item);
            }
            item.destroy();
            mItemList.RemoveAt(0);
            sizeTruly--;
        }
        // The remaining entries are renumbered from 0 and, in vertical mode, restacked from the
        // top in order. Each is placed relative to the entry above it, which has already been
        // moved.
        for (int i = 0; i < sizeTruly; i++)
        {
            NorvaniaItem item = mItemList[i] as NorvaniaItem;
            item.dataId = i;
            if (vertical)
            {
                repositionVerticalItem(i, item);
            }
        }
    }
    /// <summary>当前物件数量</summary>
    public int curItemCount()
    {
        return sizeTruly;
    }
    /// <summary>
    /// Vertical mode returns the running total; horizontal mode returns the fixed clip height.
    /// </summary>
    public int getItemsHeight()
    {
        if(vertical)
            return itemsHeight;
        return fixedHeight;
    }
    public int getItemsWidth()
    {
        if (!vertical)
            return itemsWidth;
        return fixedWidth;
    }

    
    /// <summary>通过ID获取YexItem</summary>
    public NorvaniaItem getNorvaniaItem(int _id)
    {
        // An out-of-range id returns null instead of throwing.
        if(_id>-1 && _id<sizeTruly)
            return mItemList[_id] as NorvaniaItem;
        return null;
    }

    //移动到底部查看最新
    public void locate2Last()
    { 
        if(vertical)
        {
            // When content is taller than the box, the container is raised by the overflow and the
            // clip offset is lowered by the same amount. The window therefore stays on screen
            // while the content moves up. For example, itemsHeight 500 and fixedHeight 300 give a
            // gap of 200, container y = positionY + 200 and clip offset y = -200.
            if (itemsHeight > fixedHeight)
            {
                float gap = itemsHeight - fixedHeight;
                mTransSelf.localPosition = new Vector3(positionX, positionY + gap); 
                mPanel.clipOffset = new Vector2(0,-gap); 
            }
            else
            {
                // Content that fits goes back to the starting position with no clip offset.
                mTransSelf.localPosition = new Vector3(positionX, positionY);
                mPanel.clipOffset = new Vector2(0, 0);
            }
        }
        else
        {
 
        }
    }
    /// <summary>加载预设实例</summary>
    private GameObject getPrefabClone()
    {
        return GameTools.LoadUI(mPrefabName, false);
    }

    /// <summary>更改物件数量</summary>
    private void resizeItem(int _newItemSize)
    {
        // Adds or removes only the difference, so sizeTruly then ends at _newItemSize.
        if(_newItemSize > sizeTruly)
        {
            int addSize = _newItemSize - sizeTruly;
            addItem(addSize);
        }
        else if(_newItemSize < sizeTruly)
        {
            int delSize = sizeTruly - _newItemSize;
            delItem(delSize);
        }
        sizeTruly = _newItemSize;
    }

    private void repositionVerticalItem(int id, NorvaniaItem item)
    {
        // Entries are left-aligned on the clip box's left edge, and entry 0 sits on its top edge.
        // A 400 by 300 box puts entry 0 at (-200, 150), and entry 1 at y = 150 minus entry 0's
        // height.
        float posx = -0.5f * fixedWidth;
        if (id == 0)
        {
            float posy = 0.5f * fixedHeight;
            item.tRoot.localPosition = new Vector3(posx, posy);
        }
        else
        {
            int prevItemId = id - 1;
            NorvaniaItem prevItem = mItemList[prevItemId] as NorvaniaItem;
            float prevY = prevItem.tRoot.localPosition.y;
            float height = getPerItemHeight(prevItem);
            item.tRoot.localPosition = new Vector3(posx, prevY - height, 0);
        }
    }

    /// <summary>水平排版</summary>
    private void repositionHorizontalItem(int _firstDataId)
    {
        
    }

    
    /// <summary>获得单个物件宽度</summary>
    private float getPerItemWidth(NorvaniaItem norvania)
    {
        // Printed label width plus 2.
        return norvania.goRoot.GetComponent<UILabel>().printedSize.x + 2;
    }

    /// <summary>获得单个物件高度</summary>
    private float getPerItemHeight(NorvaniaItem norvania)
    {
        // Printed label height plus 10, so stacked entries keep a gap between them.
        return norvania.goRoot.GetComponent<UILabel>().printedSize.y + 10;
    }
}
