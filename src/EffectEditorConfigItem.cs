/*
 * Holds one effect placement record: a name, timing, position, scale, rotation and step values
 * behind pass-through properties, plus three plain public fields that GetOrder does not list.
 * GetOrder returns sixteen rows, so ShowAreaType, IsReverse and SoundName exist on the object but
 * are not part of its column layout.
 */
using System;
using UnityEngine;
[System.Serializable]
public class EffectEditorConfigItem : BaseProtocol
{
	public string _EffectName;
	public string EffectName
	{
		get { return this._EffectName; }
		set { this._EffectName = value; }
	}
	public float _DelayTime;
	public float DelayTime
	{
		get { return this._DelayTime; }
		set { this._DelayTime = value; }
	}
	public float _LifeTime;
	public float LifeTime
	{
		get { return this._LifeTime; }
		set { this._LifeTime = value; }
	}
	public float _x;
	public float x
	{
		get { return this._x; }
		set { this._x = value; }
	}
	public float _y;
	public float y
	{
		get { return this._y; }
		set { this._y = value; }
	}
	public float _z;
	public float z
	{
		get { return this._z; }
		set { this._z = value; }
	}
	public float _ScaleX;
	public float ScaleX
	{
		get { return this._ScaleX; }
		set { this._ScaleX = value; }
	}
	public float _ScaleY;
	public float ScaleY
	{
		get { return this._ScaleY; }
		set { this._ScaleY = value; }
	}
	public float _ScaleZ;
	public float ScaleZ
	{
		get { return this._ScaleZ; }
		set { this._ScaleZ = value; }
	}
	public float _ScaleW;
	public float ScaleW
	{
		get { return this._ScaleW; }
		set { this._ScaleW = value; }
	}
	public float _RotationX;
	public float RotationX
	{
		get { return this._RotationX; }
		set { this._RotationX = value; }
	}
	public float _RotationY;
	public float RotationY
	{
		get { return this._RotationY; }
		set { this._RotationY = value; }
	}
	public float _RotationZ;
	public float RotationZ
	{
		get { return this._RotationZ; }
		set { this._RotationZ = value; }
	}
	public int _Part;
	public int Part
	{
		get { return this._Part; }
		set { this._Part = value; }
	}
	public int _SkillStep;
	public int SkillStep
	{
		get { return this._SkillStep; }
		set { this._SkillStep = value; }
	}
	/// <summary>
	/// These three members are fields, not properties, and start at 0, false and "EmptySound";
	/// GetOrder leaves them out, so they keep these defaults unless code sets them directly.
	/// </summary>
	public int ShowAreaType = 0;
	public bool IsReverse = false;
	/// <summary>
	/// _ExtParams starts as string.Empty rather than null, unlike the other string fields in this
	/// class.
	/// </summary>
	public string _ExtParams = string.Empty;
	public string ExtParams
	{
		get { return this._ExtParams; }
		set { this._ExtParams = value; }
	}
	public string SoundName = "EmptySound";
	/// <summary>
	/// Part and SkillStep are tagged "Int32" instead of the "int" used elsewhere; both name the
	/// same C# type, but the tag strings differ.
	/// </summary>
	public string[,] GetOrder()
	{
	return new string[,] {
{"EffectName","string"},
{"DelayTime","float"},
{"LifeTime","float"},
{"x","float"},
{"y","float"},
{"z","float"},
{"ScaleX","float"},
{"ScaleY","float"},
{"ScaleZ","float"},
{"ScaleW","float"},
{"RotationX","float"},
{"RotationY","float"},
{"RotationZ","float"},
{"Part","Int32"},
{"SkillStep","Int32"},
{"ExtParams","string"},
};
     }
}
