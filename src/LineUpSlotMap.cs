/*
 * Owns the formation grid: a dictionary of LineUpSlot cells keyed by slot id, plus operations that
 * place, move, swap and remove the dragged role models in them. Slots are registered with AddSlot,
 * and LoadLineUpRole then fills them from RoleCardInfo entries whose Position names the slot.
 * Callers then use AddRole, MoveRole, SwapRole or ReplaceRole, each of which returns false when a
 * cell is missing or in the wrong state. State changes go to the static StateChange delegate,
 * which BindDelegate sets from either a Lua function or a C# delegate, and the query methods read
 * back occupancy and per-slot summaries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TABLE;
using LuaInterface;

public class LineUpSlotMap
{
    public const int DEFAULT_SLOT_COUNT = 9;        //默认格子数

    private Dictionary<int, LineUpSlot> slotDict;

    //定义回调委托
    public delegate void OnSlotStateChange(int slotId, int state);
    /// <summary>
    /// Static, so one binding serves every LineUpSlotMap and LineUpSlot; it must be bound before
    /// any slot changes state.
    /// </summary>
    public static OnSlotStateChange StateChange;

    public LineUpSlotMap()
	{
        this.slotDict = new Dictionary<int, LineUpSlot>();
	}

    /// <summary>
    /// 脚本初始化委托
    /// </summary>
    public static void BindDelegate(object stateChange)
    {
        // A Lua function is wrapped in a C# closure with the same signature; a value that is
        // neither a Lua function nor an OnSlotStateChange leaves the delegate null.
        if (stateChange is LuaFunction)
        {
            LineUpSlotMap.StateChange = (int slotId, int state) =>
            {
                (stateChange as LuaFunction).Call(slotId, state);
            };
        }
        else
        {
            LineUpSlotMap.StateChange = stateChange as OnSlotStateChange;
        }
    }

    public void ClearSlotDict()
    {
        if (this.slotDict != null)
        {
            this.slotDict.Clear();
        }
    }

    /// <summary>
    /// 增加格子
    /// </summary>
    public void AddSlot(byte slotId, GameObject slotRoot)
    {
        // An id that already holds a slot with a live root is left alone; one whose root has been
        // destroyed compares equal to null and is replaced, so slots can be registered again after
        // their scene objects are rebuilt.
        if (this.slotDict.ContainsKey(slotId) && this.slotDict[slotId].GetRoot() != null)
        {
            return;
        }
        LineUpSlot newSlot = new LineUpSlot(slotId, slotRoot);
        if (this.slotDict.ContainsKey(slotId))
        {
            this.slotDict[slotId] = newSlot;
        }
        else
        {
            this.slotDict.Add(slotId, newSlot);
        }
    }

    /// <summary>
    /// 清空已占领的格子
    /// </summary>
    public void ClearAllSlot()
    {
        int cnt = this.slotDict.Count;
        // Each occupant's model goes back to RoleMaker before its slot is emptied; every slot,
        // occupied or not, then reports STATE_EMPTY through StateChange.
        foreach (LineUpSlot slot in this.slotDict.Values)
        {
            RoleDragDrop roleDrag = slot.GetRoleDrag();
            if (roleDrag != null)
            {
                RoleMaker.RecyclePrefab(roleDrag);
            }
            slot.RemoveRole();
        }
    }

    /// <summary>
    /// 加载出站角色
    /// </summary>
    public void LoadLineUpRole(ArrayList list, bool touch)
    {
        // Starts from an all-empty grid, so AddLineUpRole can place roles without state checks.
        ClearAllSlot();
        Vector3 offset = new Vector3(0f, 0f, 0f);
        for (int i = 0; i < list.Count; i++)
        {
            // Each entry's Position is its target slot id; an id with no registered slot places
            // nothing.
            RoleCardInfo role = list[i] as RoleCardInfo;
            AddLineUpRole(role, role.Position, offset, touch);
        }
    }

    /// <summary>
    /// 添加选定的角色，并设置该角色的针对该slot的偏移量
    /// </summary>
    public void AddLineUpRole(RoleCardInfo role, int slotId, Vector3 offsetPos, bool touch)
    {
        // Compares each slot's own id, which equals its dictionary key; the first match takes the
        // role.
        foreach (LineUpSlot slot in this.slotDict.Values)
        {
            if (slot.GetId() == slotId)
            {
                Transform root = slot.GetRoot();
                // Creates the model under the slot root at offsetPos; AddRole then writes the slot
                // id into the role's Position and marks the slot used.
                RoleDragDrop roleDrag = RoleMaker.LoadPrefab(role, root, offsetPos, slotId, touch);
                slot.AddRole(roleDrag);
                break;
            }
        }
    }

    public void SetSlotState(int slotId, int state)
    {
        // Unknown ids are ignored, and LineUpSlot.SetState also ignores values outside the three
        // states.
        LineUpSlot slot = this.GetSlot(slotId);
        if (slot == null)
        {
            return;
        }
        slot.SetState(state);
    }

    /// <summary>
    /// 在目的格子中添加role，目的格子要为空，否则不添加
    /// </summary>
    public bool AddRole(int slotId, RoleDragDrop role)
    {
        LineUpSlot slot = this.GetSlot(slotId);
        // Forbidden and occupied cells both refuse the role.
        if (slot == null || slot.GetState() != LineUpSlot.STATE_EMPTY)
        {
            return false;
        }
        slot.AddRole(role);
        return true;
    }

    /// <summary>
    /// 在目的格子中替换role
    /// </summary>
    public bool ReplaceRole(int slotId, RoleDragDrop role)
    {
        LineUpSlot slot = this.GetSlot(slotId);
        // Only an occupied cell can be replaced; its state stays used, so no StateChange report is
        // sent, and the old occupant is simply dropped from the slot.
        if (slot == null || slot.GetState() != LineUpSlot.STATE_USED)
        {
            return false;
        }
        slot.ChangeRole(role);
        return true;
    }

    /// <summary>
    /// 从格子中删除角色
    /// </summary>
    public void RemoveRole(int slotId)
    {
        LineUpSlot slot = this.GetSlot(slotId);
        // Does nothing for unknown or unoccupied ids.
        if (slot == null || slot.GetState() != LineUpSlot.STATE_USED)
        {
            return;
        }
        slot.RemoveRole();
    }

    /// <summary>
    /// 角色移动，src格子已占领、dst格子未占领才可移动
    /// </summary>
    public bool MoveRole(int srcSlotId, int dstSlotId)
    {
        // A move onto the same slot returns false.
        if (srcSlotId == dstSlotId)
        {
            return false;
        }
        LineUpSlot srcSlot = this.GetSlot(srcSlotId);
        LineUpSlot dstSlot = this.GetSlot(dstSlotId);
        // A move needs an occupied source and an empty destination.
        if (srcSlot == null || dstSlot == null || srcSlot.GetState() != LineUpSlot.STATE_USED || dstSlot.GetState() != LineUpSlot.STATE_EMPTY)
        {
            return false;
        }
        // The role is read before RemoveRole clears it; the source then reports empty and the
        // destination used, and AddRole rewrites the role's Position to the new id.
        RoleDragDrop role = srcSlot.GetRoleDrag();
        srcSlot.RemoveRole();
        dstSlot.AddRole(role);
        return true;
    }

    /// <summary>
    /// 角色交换，两个格子都已占领才可交换
    /// </summary>
    public bool SwapRole(int slotId0, int slotId1)
    {
        if (slotId0 == slotId1)
        {
            return false;
        }
        LineUpSlot slot0 = this.GetSlot(slotId0);
        LineUpSlot slot1 = this.GetSlot(slotId1);
        if (slot0 == null || slot1 == null || slot0.GetState() != LineUpSlot.STATE_USED || slot1.GetState() != LineUpSlot.STATE_USED)
        {
            return false;
        }
        // Both references are read first because ChangeRole overwrites them; both states stay
        // used, so StateChange is not called, but each role's slot id and Position follow the
        // swap.
        RoleDragDrop roleDrag0 = slot0.GetRoleDrag();
        RoleDragDrop roleDrag1 = slot1.GetRoleDrag();
        slot0.ChangeRole(roleDrag1);
        slot1.ChangeRole(roleDrag0);
        return true;
    }

    /// <summary>
    /// 返回格子根节点
    /// </summary>
    public Transform GetSlotRoot(int id)
    {
        // The id must name a registered slot, because the result is used without a null check;
        // GetSlotRoleDrag has the same rule.
        LineUpSlot slot = this.GetSlot(id);
        return slot.GetRoot();
    }

    public RoleDragDrop GetSlotRoleDrag(int id)
    {
        LineUpSlot slot = this.GetSlot(id);
        return slot.GetRoleDrag();
    }

    /// <summary>
    /// 返回已使用格子数量
    /// </summary>
    public int GetUsedSlotCount()
    {
        int cnt = 0;
        foreach (LineUpSlot slot in this.slotDict.Values)
        {
            if (slot.GetState() == LineUpSlot.STATE_USED)
            {
                cnt++;
            }
        }
        return cnt;
    }

    public List<RoleCardInfo> GetUsedSlotRoleList()
    {
        // Collects the RoleCardInfo of every occupied slot, in dictionary order.
        List<RoleCardInfo> cardList = new List<RoleCardInfo>();
        foreach (LineUpSlot slot in this.slotDict.Values)
        {
            if (slot.GetState() == LineUpSlot.STATE_USED)
            {
                RoleDragDrop roleDrag = slot.GetRoleDrag();
                RoleCardInfo role = roleDrag.GetRole();
                cardList.Add(role);
            }
        }
        return cardList;
    }

    public Dictionary<int, SlotInfo> GetSlotInfoDict()
    {
        Dictionary<int, SlotInfo> infoDict = new Dictionary<int, SlotInfo>();
        foreach (LineUpSlot slot in this.slotDict.Values)
        {
            // One entry per registered slot, keyed by slot id.
            int slotId = slot.GetId();
            SlotInfo slotInfo = new SlotInfo();
            if (slot.GetState() == LineUpSlot.STATE_USED)
            {
                RoleCardInfo role = slot.GetRoleDrag().GetRole();
                // Professions map back to CardList type codes; anything other than fighter or
                // assassin is reported as supporter.
                if (role.Profession == EnumLibrary.CardProfession.CAREER_FIGHTER)
                {
                    slotInfo.type = CardList.TYPE_FIGHTER;
                }
                else if (role.Profession == EnumLibrary.CardProfession.CAREER_ASSASSIN)
                {
                    slotInfo.type = CardList.TYPE_ASSASSIN;
                }
                else
                {
                    slotInfo.type = CardList.TYPE_SUPPORTER;
                }
                slotInfo.modelName = role.ModelName;
                slotInfo.cardId = role.CardId;
            }
            else
            {
                // Empty and forbidden slots get type 0, an empty model name and card id 0.
                slotInfo.type = 0;
                slotInfo.modelName = string.Empty;
                slotInfo.cardId = 0;
            }
            infoDict.Add(slotId, slotInfo);
        }
        return infoDict;
    }

    private LineUpSlot GetSlot(int id)
    {
        // Returns null for unknown ids, which most public methods treat as a failed request.
        if (this.slotDict.ContainsKey(id))
        {
            return this.slotDict[id];
        }
        return null;
    }
}
