/*
 * Caches the labels, sprites and child objects of one prefab instance in the order they were
 * registered, so callers can reach them by index, and routes clicks on them to per-object
 * handlers. Each cache carries its prefab name and id, which every click handler receives, so one
 * handler can serve many instances. BindOnClick stores a handler for each object and points NGUI's
 * click listener at MyClick, which looks that handler up.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

public class PrefabNodeCache
{
    public delegate void DelegateClick(string _prefabName, int _id, GameObject _go);
    private int id;
    private string prefabName;
    private GameObject goRoot;
    private Transform tRoot;
    private List<UILabel> labels;
    private List<UISprite> sprites;
    private List<GameObject> gameobjects;
    /// <summary>
    /// Click handler for each bound object; MyClick reads it.
    /// </summary>
    private Dictionary<GameObject, DelegateClick> clickDict;

    public PrefabNodeCache(GameObject gameobject, string name, int _id)
    {
        this.id = _id;
        this.prefabName = name;
        this.goRoot = gameobject;
        this.tRoot = this.goRoot.transform;
        this.labels     = new List<UILabel>();
        this.sprites    = new List<UISprite>();
        this.gameobjects    = new List<GameObject>();
        this.clickDict  = new Dictionary<GameObject, DelegateClick>();
    }

    public UILabel GetUILabelByIndex(int index)
    {
        // An out-of-range index, including any index into an empty list, returns null instead of
        // throwing.
        if (index < 0 || index > (this.labels.Count - 1))
        {
            return null;
        }
        return this.labels[index];
    }

    public UISprite GetUISpriteByIndex(int index)
    {
        if (index < 0 || index > (this.sprites.Count - 1))
        {
            return null;
        }
        return this.sprites[index];
    }

    public GameObject GetGameObjectByIndex(int index)
    {
        if (index < 0 || index > (this.gameobjects.Count - 1))
        {
            return null;
        }
        return this.gameobjects[index];
    }

    public GameObject GetGoRoot()
    {
        return this.goRoot;
    }

    public Transform GetTRoot()
    {
        return this.tRoot;
    }

    public string GetPrefabName()
    {
        return this.prefabName;
    }

    public int GetId()
    {
        return this.id;
    }

    public void AddUILabel(UILabel label)
    {
        this.labels.Add(label);
    }

    public void AddUISprite(UISprite sprite)
    {
        this.sprites.Add(sprite);
    }

    public void AddGameObject(GameObject gameobject)
    {
        this.gameobjects.Add(gameobject);
    }

    public void BindOnClick(GameObject gameobject, object click)
    {
        DelegateClick handler = null;
        if (click is LuaFunction)
        {
            // A Lua function is wrapped so it receives the same three arguments as a C#
            // DelegateClick; any other object leaves the handler null, and MyClick skips it.
            handler = (string _prefabName, int _id, GameObject _go) =>
            {
                (click as LuaFunction).Call(_prefabName, _id, _go);
            };
        }
        else
        {
            handler = click as DelegateClick;
        }

        // Assigning onClick replaces any listener already on the object, and the dictionary Add
        // throws if the same object is bound twice.
        UIEventListener.Get(gameobject).onClick = MyClick;
        this.clickDict.Add(gameobject, handler);
    }

    private void MyClick(GameObject go)
    {
        // Clicks on objects that were never bound here are ignored.
        if (!this.clickDict.ContainsKey(go))
        {
            return;
        }
        DelegateClick handler = this.clickDict[go];
        if (handler != null)
        {
            handler(this.prefabName, this.id, go);
        }
    }
}
