/*
 * Holds one row of five int values behind pass-through properties; GetOrder builds a new name/type
 * table that lists them in declaration order, each typed "int".
 */
using System;

[Serializable]
public class AvatarTipsItem : BaseProtocol
{
	public int _Id;
	public int Id
	{
		set { _Id = value; }
		get { return _Id; }
	}
	public int _TextId;
	public int TextId
	{
		set { _TextId = value; }
		get { return _TextId; }
	}
	public int _RoleId;
	public int RoleId
	{
		set { _RoleId = value; }
		get { return _RoleId; }
	}
	public int _State;
	public int State
	{
		set { _State = value; }
		get { return _State; }
	}
	/// <summary>
	/// IsRand is an int, not a bool, both in this field and in its GetOrder row.
	/// </summary>
	public int _IsRand;
	public int IsRand
	{
		set { _IsRand = value; }
		get { return _IsRand; }
	}
	public string[,] GetOrder()
	{
		return new string[,]{
			{"Id","int"},
			{"TextId","int"},
			{"RoleId","int"},
			{"State","int"},
			{"IsRand","int"},
		};
	}
}
