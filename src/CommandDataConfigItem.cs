/*
 * Holds one command record of three values, an int CId and two strings, each behind a pass-through
 * property, and GetOrder lists the same three names with their type tags in declaration order.
 */
using System;
[System.Serializable]
public class CommandDataConfigItem : BaseProtocol
{
	public int _CId;
	public int CId
	{
		get { return this._CId; }
		set { this._CId = value; }
	}
	public string _CMDDesc;
	public string CMDDesc
	{
		get { return this._CMDDesc; }
		set { this._CMDDesc = value; }
	}
	public string _ExcuteClass;
	public string ExcuteClass
	{
		get { return this._ExcuteClass; }
		set { this._ExcuteClass = value; }
	}
	public string[,] GetOrder()
	{
	return new string[,] {
{"CId","int"},
{"CMDDesc","string"},
{"ExcuteClass","string"},
};
     }
}
