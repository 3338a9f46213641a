/*
 * Wraps one instantiated list-item prefab with its data id, placement under a parent, free-form
 * string data and per-object click handlers. The constructor parents the root, resets its scale
 * and, if a NorvaniaItemListener is present, binds it to this item. BindOnClick routes each bound
 * object's NGUI click to MyClick, which finds that object's handler and passes it the prefab name,
 * data id, this item and the object. resetPrefab swaps in a new root but keeps dataId, userData
 * and the click table.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/**
 * 
 * NorvaniaItem:  PrefabItem的补充组件,是对资源加载后的再加工
 * 期望将通过IOC转发的数据放到YexItem成为相对固定的数据单元,服务于整个列表项
 * 
 * dataId - 数据集引用的id
 * prefabName - 资源文件名称(动态加载)
 * goRoot - 实体引用
 * 
 * UserData - key/value
 * 
 * labels
 * sprite
 * gameobjects
 * 
 * destroy
 * 
 * resetPrefab
 * 
 * */
public class NorvaniaItem
{
    public int dataId;
    public string prefabName;
    public GameObject goRoot;
    public Transform tRoot;

    public ArrayList labels;
    public ArrayList sprites;
    public ArrayList gameobjects;
    public Dictionary<string, string> userData;

    /// <summary>
    /// Keyed by the clicked GameObject, with one handler per object; binding the same object again
    /// replaces its handler.
    /// </summary>
    private Dictionary<GameObject, DelegateClick> clickDict;

    public NorvaniaItem(string _prefabName, GameObject _goRoot, Transform _tParent)
    {
        labels = new ArrayList();
        sprites = new ArrayList();
        gameobjects = new ArrayList();

        prefabName = _prefabName;
        goRoot = _goRoot;
        tRoot = goRoot.transform;
        tRoot.parent = _tParent;
        tRoot.localScale = new Vector3(1f, 1f, 1f);

        userData = new Dictionary<string, string>();
        clickDict = new Dictionary<GameObject, DelegateClick>();


        NorvaniaItemListener yil = tRoot.GetComponent<NorvaniaItemListener>();
        if (yil != null)
        {
            yil.Bind(this);
        }
    }

    public void destroy()
    {
        // The root is destroyed at the end of the frame; the three lists are cleared, but userData
        // and the click table are kept.
        GameObject.Destroy(goRoot);
        this.labels.Clear();
        this.sprites.Clear();
        this.gameobjects.Clear();
    }

    public void resetPrefab(string _prefabName, GameObject _goRoot, Transform _tParent)
    {
        // DestroyImmediate removes the old root before the new one is parented; as in the
        // constructor, a listener on the new root is bound to this item.
        GameObject.DestroyImmediate(goRoot);
        this.labels.Clear();
        this.sprites.Clear();
        this.gameobjects.Clear();

        prefabName = _prefabName;
        goRoot = _goRoot;
        tRoot = goRoot.transform;
        tRoot.parent = _tParent;
        tRoot.localScale = new Vector3(1f, 1f, 1f);

        NorvaniaItemListener yil = tRoot.GetComponent<NorvaniaItemListener>();
        if (yil != null)
        {
            yil.Bind(this);
        }
    }

    public void BindOnClick(GameObject gameobject, object click)
    {
        DelegateClick de = null;
        // A Lua function is wrapped in a closure that forwards the four arguments; anything else
        // is cast to DelegateClick, and an object of another type becomes null, which MyClick then
        // skips.
        if (click is LuaInterface.LuaFunction)
        {
            de = (_prefabName, _id, _norvania, _go) =>
            {
                (click as LuaInterface.LuaFunction).Call(_prefabName, _id, _norvania, _go);
            };
        }
        else
        {
            de = click as DelegateClick;
        }
        // onClick is assigned, not added to, so any earlier handler on that object's listener is
        // replaced by MyClick.
        UIEventListener.Get(gameobject).onClick = MyClick;
        if (clickDict.ContainsKey(gameobject))
        {
            clickDict[gameobject] = de;
        }
        else
        {
            clickDict.Add(gameobject, de);
        }
    }

    private void MyClick(GameObject go)
    {
        if (!clickDict.ContainsKey(go))
        {
            return;
        }
        DelegateClick click = clickDict[go];
        if (click != null)
        {
            click(prefabName, dataId, this, go);
        }
    }

    public delegate void DelegateClick(string _prefabName, int _id, NorvaniaItem _norvania, GameObject _go);
}
