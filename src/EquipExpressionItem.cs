/*
 * Holds one three-value record, an int CompId, a raw Stuffs string and an int Money, with a
 * virtual GetOrder that lists them in declaration order.
 */
using System;
[System.Serializable]
public class EquipExpressionItem : BaseProtocol
{
	public int _CompId;
	public int CompId
	{
		get { return this._CompId; }
		set { this._CompId = value; }
	}
	public string _Stuffs;
	public string Stuffs
	{
		get { return this._Stuffs; }
		set { this._Stuffs = value; }
	}
	public int _Money;
	public int Money
	{
		get { return this._Money; }
		set { this._Money = value; }
	}
	public virtual string[,] GetOrder()
{
	return new string[,] {
{"CompId","int"},
{"Stuffs","string"},
{"Money","int"},
};
     }
}
