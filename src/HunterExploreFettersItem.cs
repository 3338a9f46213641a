/*
 * Holds one fetter record of an int id and four strings, wrapped by pass-through properties, with
 * a virtual GetOrder that lists the five columns and type tags in declaration order.
 */
using UnityEngine;
using System;
[Serializable]
public class HunterExploreFettersItem: BaseProtocol
{    
    
    public int _JbId;
    
    /// <summary>
    /// HeroId is stored and tagged as a string, unlike the int hero ids in other records here; no
    /// conversion happens in this class.
    /// </summary>
    public string _HeroId;
    
    public string _Name;
    
    public string _Desc;
    
    public string _Icon;
	#region implemented abstract members of Config
	
	public HunterExploreFettersItem ()
	{
      
	}
  
    
    public int JbId {
        get {
            return _JbId;
        }
        set {
            _JbId = value;
        }
    }



    public string HeroId {
        get {
            return _HeroId;
        }
        set {
            _HeroId = value;
        }
    }
    

    
    public string Name {
        get {
            return _Name;
        }
        set {
            _Name = value;
        }
    }



    public string Desc {
        get {
            return _Desc;
        }
        set {
            _Desc = value;
        }
    }



    public string Icon {
        get {
            return _Icon;
        }
        set {
            _Icon = value;
        }
    }
	
	public virtual string[,] GetOrder ()
	{
		string[,] Order=new string[5,2]{{"JbId","int"},{"HeroId","string"},{"Name","string"},{"Desc","string"},{"Icon","string"}};
		return Order;
	}
	#endregion
}
