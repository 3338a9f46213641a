/*
 * One formation grid cell that holds its id, its scene transform, the dragged role inside it and
 * an empty, used or forbidden state. Every state write goes through SetState, which reports the
 * slot id and new state to the static LineUpSlotMap.StateChange, so that delegate must be bound
 * before roles are added or removed.
 */
using UnityEngine;

public class LineUpSlot
{
	public const int STATE_EMPTY     = 0;    //空闲
	public const int STATE_USED      = 1;    //占有
	public const int STATE_FORBIDDEN = 2;    //禁用

    //Slot的id从1开始
	private byte id;
    private int state;
    private Transform root;
    private RoleDragDrop roleDrag;

	public LineUpSlot(byte slotId, GameObject slotRoot)
	{
        this.id = slotId;
        this.root = slotRoot.transform;
        this.state = STATE_EMPTY;
        this.roleDrag = null;
	}

    public void SetState(int s)
    {
        // Values outside the three states are dropped silently; a valid value is reported even
        // when it is unchanged.
        if (s < STATE_EMPTY || s > STATE_FORBIDDEN)
        {
            return;
        }
        this.state = s;
        LineUpSlotMap.StateChange(this.id, this.state);
    }

    public void RemoveRole()
    {
        this.roleDrag = null;
        this.SetState(STATE_EMPTY);
    }

    public void AddRole(RoleDragDrop _role)
    {
        this.roleDrag = _role;
        this.roleDrag.SetSlotId(this.id);
        this.SetState(STATE_USED);
    }

    public void ChangeRole(RoleDragDrop _newRole)
    {
        this.roleDrag = _newRole;
        this.roleDrag.SetSlotId(this.id);
    }

    public RoleDragDrop GetRoleDrag()
    {
        return this.roleDrag;
    }

    public int GetId()
    {
        return this.id;
    }

    public int GetState()
    {
        return this.state;
    }

    public Transform GetRoot()
    {
        return this.root;
    }
}
