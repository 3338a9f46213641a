/*
 * Holds one five-value display record of index, name, grade, redIndex and BackGround. GetOrder
 * lists those names, cased exactly as the properties, with their type tags in declaration order.
 */
using System;
[System.Serializable]
public class FetterShow : BaseProtocol
{
	public int _index;
	public int index
	{
		get { return this._index; }
		set { this._index = value; }
	}
	public string _name;
	public string name
	{
		get { return this._name; }
		set { this._name = value; }
	}
	public int _grade;
	public int grade
	{
		get { return this._grade; }
		set { this._grade = value; }
	}
	public int _redIndex;
	public int redIndex
	{
		get { return this._redIndex; }
		set { this._redIndex = value; }
	}
	public int _BackGround;
	public int BackGround
	{
		get { return this._BackGround; }
		set { this._BackGround = value; }
	}
	public string[,] GetOrder()
	{
	return new string[,] {
{"index","int"},
{"name","string"},
{"grade","int"},
{"redIndex","int"},
{"BackGround","int"},
};
     }
}
