/*
 * Holds one sid and value string pair, and GetOrder tags both "string".
 */
using System;
[System.Serializable]
public class GlobalItem : BaseProtocol
{
	public string[,] GetOrder()
	{
	return new string[,] {
{"sid","string"},
{"value","string"},
};
     }
	public string _sid;
	public string sid
	{
		get { return this._sid; }
		set { this._sid = value; }
	}
	public string _value;
	public string value
	{
		get { return this._value; }
		// Inside this setter, value is the implicit setter parameter, not the property of the same
		// name.
		set { this._value = value; }
	}
}
