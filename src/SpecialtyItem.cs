/*
 * Holds one specialty entry with an id, name, description and icon. Its properties use lower-case
 * names that differ from the fields they wrap; for example, goodid reads and writes _SpecialtyId.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SpecialtyItem : BaseProtocol
{
    public int _SpecialtyId;
    public string _Name;
    public string _Desc;
    public string _Icon;
	
	
	public SpecialtyItem() { }
    /// <summary>
    /// Virtual. The table uses the property names goodid, goodname, gooddec and icon, not the field
    /// names.
    /// </summary>
    public virtual string[,] GetOrder()
    {
        return new string[,] { {"goodid","int"},{"goodname","string"},{"gooddec","string"},{"icon","string"}};
    }

	#region ///properties
	public int goodid
	{
	    get
	    {
	        return _SpecialtyId;
	    }
	    set
	    {
	        _SpecialtyId = value;
	    }
	}

	public string goodname
	{
	    get
	    {
	        return _Name;
	    }
	    set
	    {
	        _Name = value;
	    }
	}

	public string gooddec
	{
	    get
	    {
	        return _Desc;
	    }
	    set
	    {
	        _Desc = value;
	    }
	}

	public string icon
	{
	    get
	    {
	        return _Icon;
	    }
	    set
	    {
	        _Icon = value;
	    }
	}
	#endregion
}
