/*
 * Holds one exploration destination record of four int and five string values, each a public field
 * with a pass-through property. GetOrder is declared virtual, so a subclass may replace it, and
 * reports the nine columns with type tags.
 */
using UnityEngine;
using System;
[Serializable]
public class HunterExploreDstItem: BaseProtocol
{    
    
    public int _DiscoveryId;
    
    public string _Name;
    
    public string _Desc;
    
    public int _Total;
    
    public int _Quality;
    
    public string _Icon;
    
    public int _OpenLv;

    /// <summary>
    /// Reward and ViewIcon are plain strings; this class neither splits nor checks them.
    /// </summary>
    public string _Reward;

    public string _ViewIcon;
	#region implemented abstract members of Config
	
	public HunterExploreDstItem ()
	{
      
	}
  
    
    public int DiscoveryId {
        get {
            return _DiscoveryId;
        }
        set {
            _DiscoveryId = value;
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



    public int Total {
        get {
            return _Total;
        }
        set {
            _Total = value;
        }
    }



    public int Quality {
        get {
            return _Quality;
        }
        set {
            _Quality = value;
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



    public int OpenLv {
        get {
            return _OpenLv;
        }
        set {
            _OpenLv = value;
        }
    }
    

    
    public string Reward {
        get {
            return _Reward;
        }
        set {
            _Reward = value;
        }
    }

    public string ViewIcon
    {
        get
        {
            return _ViewIcon;
        }
        set
        {
            _ViewIcon = value;
        }
    }
	
	/// <summary>
	/// Row order differs from field declaration order: OpenLv comes fifth, before Quality and Icon,
	/// so the array, not the class layout, gives the sequence in which the columns are listed.
	/// </summary>
	public virtual string[,] GetOrder ()
	{
		string[,] Order=new string[9,2]{{"DiscoveryId","int"},{"Name","string"},{"Desc","string"},{"Total","int"},{"OpenLv","int"},{"Quality","int"},{"Icon","string"},{"Reward","string"},{"ViewIcon","string"}};
		return Order;
	}
	#endregion
}
