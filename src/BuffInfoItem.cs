/*
 * Holds one buff definition row as sixteen public underscore fields, each with a property of the
 * same name that reads and writes it with no checks. GetOrder builds a new two-column table of
 * name and type strings, one row per field in declaration order. The rows use the property names,
 * not the underscore field names. String fields have no initializer, so they stay null until
 * assigned.
 */
using System;

[Serializable]
public class BuffInfoItem : BaseProtocol
{
	public int _BuffId;
	public string _BuffName;
	public string _Desc;
	public int _BuffType;
	public float _BuffTime;
	public float _BuffRate;
	/// <summary>
	/// Lower-case backing field for the Icon property; its GetOrder row is named "Icon", so the
	/// table follows the property name rather than this field.
	/// </summary>
	public int _icon;
	public string _Effect;
	public string _EffectAnchor;
	public string _BuffProperty;
	public string _BuffStateList;
	public bool _IsOverLay;
	public bool _IsCanClear;
	public int _OPId;
	public bool _TriggerRightNow;
	public string _Ext;

	/// <summary>
	/// Each call allocates a new array, so a caller can change the result without affecting other
	/// callers. The type strings are not uniform: BuffType is held as int but listed as "Byte", and
	/// the three bool fields are listed as "Boolean" twice and "bool" once. A new field gets a row
	/// here only if one is added by hand.
	/// </summary>
	public string[,] GetOrder()
	{
		return new string[,]{
			{"BuffId","int"},
			{"BuffName","string"},
			{"Desc","string"},
			{"BuffType","Byte"},
			{"BuffTime","float"},
			{"BuffRate","float"},
			{"Icon","int"},
			{"Effect","string"},
			{"EffectAnchor","string"},
			{"BuffProperty","string"},
			{"BuffStateList","string"},
			{"IsOverLay","Boolean"},
			{"IsCanClear","Boolean"},
			{"OPId","int"},
			{"TriggerRightNow","bool"},
			{"Ext","string"},
		};
	}

	public bool TriggerRightNow
	{
		set { _TriggerRightNow = value; }
		get { return _TriggerRightNow; }
	}

	public string Ext
	{
		set { _Ext = value; }
		get { return _Ext; }
	}

	public string EffectAnchor
	{
		set { _EffectAnchor = value; }
		get { return _EffectAnchor; }
	}

	public int BuffId
	{
		set { _BuffId = value; }
		get { return _BuffId; }
	}
	public string BuffName
	{
		set { _BuffName = value; }
		get { return _BuffName; }
	}
	public string Desc
	{
		set { _Desc = value; }
		get { return _Desc; }
	}
	public int BuffType
	{
		set { _BuffType = value; }
		get { return _BuffType; }
	}
	public float BuffTime
	{
		set { _BuffTime = value; }
		get { return _BuffTime; }
	}
	public float BuffRate
	{
		set { _BuffRate = value; }
		get { return _BuffRate; }
	}
	public int Icon
	{
		set { _icon = value; }
		get { return _icon; }
	}
	public string Effect
	{
		set { _Effect = value; }
		get { return _Effect; }
	}
	public string BuffProperty
	{
		set { _BuffProperty = value; }
		get { return _BuffProperty; }
	}
	public string BuffStateList
	{
		set { _BuffStateList = value; }
		get { return _BuffStateList; }
	}
	public bool IsOverLay
	{
		set { _IsOverLay = value; }
		get { return _IsOverLay; }
	}
	public bool IsCanClear
	{
		set { _IsCanClear = value; }
		get { return _IsCanClear; }
	}
	public int OPId
	{
		set { _OPId = value; }
		get { return _OPId; }
	}
}
