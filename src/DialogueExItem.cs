/*
 * Holds one dialogue record of seven values behind pass-through properties, and GetOrder lists the
 * names and type tags in declaration order.
 */
using System;
[System.Serializable]
public class DialogueExItem : BaseProtocol
{
	public int _Id;
	public int Id
	{
		get { return this._Id; }
		set { this._Id = value; }
	}
	/// <summary>
	/// NextId is only stored; nothing in this class resolves it or checks it.
	/// </summary>
	public int _NextId;
	public int NextId
	{
		get { return this._NextId; }
		set { this._NextId = value; }
	}
	public bool _IsLeft;
	public bool IsLeft
	{
		get { return this._IsLeft; }
		set { this._IsLeft = value; }
	}
	public string _LeftInfo;
	public string LeftInfo
	{
		get { return this._LeftInfo; }
		set { this._LeftInfo = value; }
	}
	public string _RightInfo;
	public string RightInfo
	{
		get { return this._RightInfo; }
		set { this._RightInfo = value; }
	}
	public string _Content;
	public string Content
	{
		get { return this._Content; }
		set { this._Content = value; }
	}
	/// <summary>
	/// OutputSpeed is the only float here and is tagged "float" in GetOrder.
	/// </summary>
	public float _OutputSpeed;
	public float OutputSpeed
	{
		get { return this._OutputSpeed; }
		set { this._OutputSpeed = value; }
	}
	public string[,] GetOrder()
	{
	return new string[,] {
{"Id","int"},
{"NextId","int"},
{"IsLeft","bool"},
{"LeftInfo","string"},
{"RightInfo","string"},
{"Content","string"},
{"OutputSpeed","float"},
};
     }
}
