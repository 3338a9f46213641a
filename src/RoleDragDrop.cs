/*
 * NGUI drag item attached to a role model on the formation screen. It keeps the model's card data
 * and current slot, remembers where a drag began, and reports drag start, drop and click as lineUp
 * notifications that carry itself.
 */
using UnityEngine;
using LuaInterface;
using TABLE;

public class RoleDragDrop : UIDragDropItem
{
    private int slotId;
    private Vector3 position;
    private GameObject target;
    private GameObject prefab;
    private RoleCardInfo role;

    public RoleDragDrop()
    {

    }

    protected override void OnDragDropStart()
    {
        // Records the local position before the base drag moves the object, so ReversePosition can
        // restore it.
        Vector3 pos = this.transform.localPosition;
        this.position = new Vector3(pos.x, pos.y, pos.z);
        base.OnDragDropStart();
        UIManager.GetInstance().SendNotification("lineUp", "Role_Model_OnDragDropStart", this, 0f);
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        base.OnDragDropRelease(surface);
        // The surface may be null when the model is dropped on nothing; GetTargetName then returns
        // an empty string.
        this.target = surface;
        UIManager.GetInstance().SendNotification("lineUp", "Role_Model_Release", this, 0f);
    }

    /// <summary>
    /// MouseDown的时候使用
    /// </summary>
    public void ManualInit(RoleCardInfo _role, int _slotId)
    {
        this.prefab = this.gameObject;
        this.role = _role;
        this.slotId = _slotId;
        // Slot ids start at 1, so 0 marks a card picked from the list rather than from the grid.
        if (this.slotId != 0)       //如果在格子中
        {
            Start();
        }
        else                        //如果待选
        {
            // Hands the current NGUI touch over to this newly made object and starts the drag at
            // once, so the press that picked the card keeps dragging the model.
            UICamera.currentTouch.dragged = this.prefab;
            UICamera.currentTouch.pressed = this.prefab;            
            Start();
            OnDragDropStart();
        }
        // Clicks go to MyClick, which posts Role_Model_Click.
        UIEventListener.Get(this.prefab).onClick = MyClick;     //需要设置点击
    }

    /// <summary>
    /// 返回拖拽前位置
    /// </summary>
    public void ReversePosition()
    {
        this.transform.localPosition = this.position;
    }

    public void SetPosition(Transform root, float posX, float posY, float posZ)
    {
        this.transform.parent = root;
        // The new local position also becomes the point ReversePosition returns to.
        this.position = new Vector3(posX, posY, posZ);
        this.transform.localPosition = this.position;
    }

    public string GetTargetName()
    {
        // Unity's null test also treats a destroyed target as missing, which gives an empty name.
        return this.target ? this.target.name : string.Empty;
    }

    public void DestroySelf()
    {
        GameObject.Destroy(this.gameObject);
    }

    public int GetSlotId()
    {
        return this.slotId;
    }

    public void SetSlotId(byte _slotId)
    {
        this.slotId = _slotId;
        // Writing the slot into role.Position keeps the card data in step, and LoadLineUpRole
        // reads that field to place the role next time.
        this.role.Position = _slotId;
    }

    public RoleCardInfo GetRole()
    {
        return this.role;
    }

    public RoleDragDrop GetTargetRoleDragDrop()
    {
        return this.target.GetComponent<RoleDragDrop>();
    }

    private void MyClick(GameObject go)
    {
        UIManager.GetInstance().SendNotification("lineUp", "Role_Model_Click", this, 0f);
    }
}
