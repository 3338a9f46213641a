/*
 * Holds one card draw record of twelve values. The backing fields are capitalized, such as _Type,
 * while the properties that wrap them are lower camel case, such as type. GetOrder lists the
 * property names, so anything that matches its rows against members has to use the properties, not
 * the fields.
 */
using System;
[System.Serializable]
public class DrawCardItem : BaseProtocol
{
	/// <summary>
	/// Returns a new 12-by-2 array. Rows 4 to 11, commomPools through useThreePools, are all tagged
	/// "string", while type, currencyType and price are tagged "int".
	/// </summary>
	public string[,] GetOrder()
	{
	return new string[,] {
{"type","int"},
{"currencyType","int"},
{"expendItem","string"},
{"price","int"},
{"commomPools","string"},
{"offline36Pools","string"},
{"offline72Pools","string"},
{"useThreeUnPayPools","string"},
{"chargefirstlyPools","string"},
{"usetodayFistPools","string"},
{"usefirstlyPools","string"},
{"useThreePools","string"},
};
     }
	public int _Type;
	public int type
	{
		get { return this._Type; }
		set { this._Type = value; }
	}
	public int _CurrencyType;
	public int currencyType
	{
		get { return this._CurrencyType; }
		set { this._CurrencyType = value; }
	}
	public string _ExpendItem;
	public string expendItem
	{
		get { return this._ExpendItem; }
		set { this._ExpendItem = value; }
	}
	public int _Price;
	public int price
	{
		get { return this._Price; }
		set { this._Price = value; }
	}
	/// <summary>
	/// The eight pool values are kept as separate raw strings; nothing here chooses between them or
	/// parses them.
	/// </summary>
	public string _CommomPools;
	public string commomPools
	{
		get { return this._CommomPools; }
		set { this._CommomPools = value; }
	}
	public string _Offline36Pools;
	public string offline36Pools
	{
		get { return this._Offline36Pools; }
		set { this._Offline36Pools = value; }
	}
	public string _Offline72Pools;
	public string offline72Pools
	{
		get { return this._Offline72Pools; }
		set { this._Offline72Pools = value; }
	}
	public string _UseThreeUnPayPools;
	public string useThreeUnPayPools
	{
		get { return this._UseThreeUnPayPools; }
		set { this._UseThreeUnPayPools = value; }
	}
	public string _ChargefirstlyPools;
	public string chargefirstlyPools
	{
		get { return this._ChargefirstlyPools; }
		set { this._ChargefirstlyPools = value; }
	}
	public string _UsetodayFistPools;
	public string usetodayFistPools
	{
		get { return this._UsetodayFistPools; }
		set { this._UsetodayFistPools = value; }
	}
	public string _UsefirstlyPools;
	public string usefirstlyPools
	{
		get { return this._UsefirstlyPools; }
		set { this._UsefirstlyPools = value; }
	}
	public string _UseThreePools;
	public string useThreePools
	{
		get { return this._UseThreePools; }
		set { this._UseThreePools = value; }
	}
}
