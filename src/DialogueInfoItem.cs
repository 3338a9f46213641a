/*
 * Holds one four-value dialogue record. GetOrder appears before the Id property, but where a
 * member is placed has no effect, and its rows follow the Id, IsRight, Content, Bust order of the
 * fields.
 */
using System;
[System.Serializable]
public class DialogueInfoItem : BaseProtocol
{
	public int _Id;
	public string[,] GetOrder()
	{
	return new string[,] {
{"Id","int"},
{"IsRight","bool"},
{"Content","string"},
{"Bust","string"},
};
     }
	public int Id
	{
		get { return this._Id; }
		set { this._Id = value; }
	}
	public bool _IsRight;
	public bool IsRight
	{
		get { return this._IsRight; }
		set { this._IsRight = value; }
	}
	public string _Content;
	public string Content
	{
		get { return this._Content; }
		set { this._Content = value; }
	}
	public string _Bust;
	public string Bust
	{
		get { return this._Bust; }
		set { this._Bust = value; }
	}
}
