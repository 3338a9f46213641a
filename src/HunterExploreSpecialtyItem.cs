/*
 * Holds one specialty record of an int and three strings. Its lower-case properties do not share
 * their fields' names, and GetOrder lists columns by those property names.
 */
using UnityEngine;
using System;
[Serializable]
public class HunterExploreSpecialtyItem: BaseProtocol
{    
    
    public int _HeroId;
    
    public string _Name;
    
    public string _Type;
    
    public string _FetterId;
	#region implemented abstract members of Config
	
	public HunterExploreSpecialtyItem ()
	{
      
	}
  
    
    public int heroId {
        get {
            return _HeroId;
        }
        set {
            _HeroId = value;
        }
    }



    public string name {
        get {
            return _Name;
        }
        set {
            _Name = value;
        }
    }



    /// <summary>
    /// goodType wraps _Type and fetter wraps _FetterId, so GetOrder's "goodType" and "fetter" rows
    /// correspond to those two fields.
    /// </summary>
    public string goodType {
        get {
            return _Type;
        }
        set {
            _Type = value;
        }
    }



    public string fetter {
        get {
            return _FetterId;
        }
        set {
            _FetterId = value;
        }
    }
	
	/// <summary>
	/// Lists goodType before name, the reverse of their field order.
	/// </summary>
	public virtual string[,] GetOrder ()
	{
		string[,] Order=new string[4,2]{{"heroId","int"},{"goodType","string"},{"name","string"},{"fetter","string"}};
		return Order;
	}
	#endregion
}
