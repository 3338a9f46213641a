/*
 * Parks reusable GameObjects under a persistent CacheManager object and hands them back by name.
 * Init must run before SaveCache or GetCache, because it creates one holder child per CacheType
 * name and the per-type lists. SaveCache stores an object in its type's list under the object's
 * name, deactivates it and reparents it under that type's holder. GetCache takes the oldest stored
 * object with that name back out.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CacheManager : MonoBehaviour 
{
    private static CacheManager _Instance = null;

    public Dictionary<string, GameObject> CacheLib;

    public Dictionary<string,List<GameObject>> ModeDic;

    public Dictionary<string, List<GameObject>> EffectDic;

    public Dictionary<string, List<GameObject>> TipsDic;

    public Dictionary<string, List<GameObject>> AtlasDic;

    void Start () 
    {
       
    }
	// Update is called once per frame
	void Update () 
    {
	
	}

    public static CacheManager Instance
    {
        get
        {
            // The first access creates the host GameObject and marks it to survive scene loads.
            if (_Instance == null)
            {
                GameObject _obj = new GameObject("CacheManager");
                _Instance = NGUITools.AddMissingComponent<CacheManager>(_obj);
                DontDestroyOnLoad(_obj);

            }
            return _Instance; 
        }
    }
    
    public void Init(Transform Parent)
    {
        this.transform.parent = Parent;
        CacheLib = new Dictionary<string,GameObject>();

        // One holder per enum name, so SaveCache can find a type's parent through Type.ToString().
        string[] Types = Enum.GetNames(typeof(CacheType));
        GameObject _obj;
        foreach(string Name in Types)
        {
            _obj = new GameObject(Name);
            _obj.transform.parent = this.gameObject.transform;
            CacheLib.Add(Name, _obj);
        }
        ModeDic = new Dictionary<string,List<GameObject>>();

        EffectDic = new Dictionary<string,List<GameObject>>();
        TipsDic = new Dictionary<string,List<GameObject>>();
        AtlasDic = new Dictionary<string,List<GameObject>>();
    }

    public void SaveCache(CacheType Type, GameObject Target)
    {
        if (Target == null)
        {
            return;
        }

        switch (Type)
        {
            // Models are destroyed rather than stored, and GetCache never returns one.
            case CacheType.CACHE_MODEL:
                {
                    Destroy(Target);
                }
                break;
            case CacheType.CACHE_EFFECT:
                {
                    if (!EffectDic.ContainsKey(Target.name))
                    {
                        EffectDic[Target.name] = new List<GameObject>();
                    }
                    // The Contains check stops the same object from being queued twice under one
                    // name.
                    if (!EffectDic[Target.name].Contains(Target))
                    {
                        EffectDic[Target.name].Add(Target);
                    }
                }
                break;
            // UI objects, such as the grey backdrop that CPanel returns, go into TipsDic keyed by
            // object name.
            case CacheType.CACHE_UI:
                {
                    if (!TipsDic.ContainsKey(Target.name))
                    {
                        TipsDic[Target.name] = new List<GameObject>();
                    }
                    if (!TipsDic[Target.name].Contains(Target))
                    {
                        TipsDic[Target.name].Add(Target);
                    }
                }
                break;
            case CacheType.CACHE_ATALAS:
                {
                    if (!AtlasDic.ContainsKey(Target.name))
                    {
                        AtlasDic[Target.name] = new List<GameObject>();
                    }
                    if (!AtlasDic[Target.name].Contains(Target))
                    {
                        AtlasDic[Target.name].Add(Target);
                    }
                }
                break;
            default:
                {

                }
                break;
        }
        // Atlas objects stay active while parked; every other type is deactivated.
        if (Type != CacheType.CACHE_ATALAS)
        {
            Target.SetActive(false);
        }
        // Runs for every type, including models about to be destroyed. It needs Init to have
        // created the holder for that type.
        Target.transform.parent = CacheLib[Type.ToString()].transform;
    }

    public GameObject GetCache(CacheType Type, string Name)
    {
        GameObject _Package = null;
        switch (Type)
        {
            case CacheType.CACHE_MODEL:
                break;
            case CacheType.CACHE_EFFECT:
                {
                    if (EffectDic.ContainsKey(Name) && EffectDic[Name].Count > 0)
                    {
                        // Effects and UI objects are taken from the front of the list, reactivated
                        // and removed. Each parked object is therefore handed out once, in the
                        // order it was saved.
                        _Package = EffectDic[Name][0];
                        _Package.SetActive(true);
                        EffectDic[Name].RemoveAt(0);
                    }
                }
                break;
            case CacheType.CACHE_UI:
                {
                    if (TipsDic.ContainsKey(Name) && TipsDic[Name].Count > 0)
                    {
                        _Package = TipsDic[Name][0];
                        _Package.SetActive(true);
                        TipsDic[Name].RemoveAt(0);
                    }
                }
                break;
            case CacheType.CACHE_ATALAS:
                {
                    if (AtlasDic.ContainsKey(Name) && AtlasDic[Name].Count > 0)
                    {
                        // Atlas entries are returned without being removed or activated, so
                        // repeated calls share the same object.
                        _Package = AtlasDic[Name][0];
                    }
                }
                break;
            default:
                {

                }
                break;
        }

        // Null when nothing is parked under that name, or when the type is a model.
        return _Package;
    }
}
