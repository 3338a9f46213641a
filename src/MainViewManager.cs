/*
 * A main view that stays alive without an open tween and can ask the server to add bag items with
 * a text-command packet.
 */
using UnityEngine;

public class MainViewManager : BaseUIView
{

    // Use this for initialization
    void Start()
    {

    }
    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        IsOpenTweener = false;
        base.InitUI(modelName);
    }
    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }

    public void addBagItem(int _itemId , int _count) {
        Debug.Log("addBagItem!!!");
        Packet _addBagPacket = new Packet();
        _addBagPacket.BeginPacket(int.Parse("37"));
        // Zero id together with zero count requests item:random. Otherwise, id 1001 with count 5
        // sends item:add:1001,5.
        if (_itemId == 0 && _count == 0)
        {
            _addBagPacket.writeString("item:random");
        }
        else
        {
            _addBagPacket.writeString("item:add:" + _itemId.ToString() + "," + _count.ToString());
        }
        _addBagPacket.EndPacket();
        LNetManager.GetInstance().Send(_addBagPacket);
    }

    public override void OnApplicationQuit()
    {
    }
}
