/*
 * Holds one guild building record of seven values behind pass-through properties, and GetOrder
 * lists them in declaration order.
 */
using System;
[System.Serializable]
public class GuildBuild : BaseProtocol
{
	public int _id;
	public int id
	{
		get { return this._id; }
		set { this._id = value; }
	}
	public string _name;
	public string name
	{
		get { return this._name; }
		set { this._name = value; }
	}
	public int _pictureID;
	public int pictureID
	{
		get { return this._pictureID; }
		set { this._pictureID = value; }
	}
	/// <summary>
	/// keyLv is a string here but an int in GuildBuildLv, so the two must be converted before they
	/// can be compared.
	/// </summary>
	public string _keyLv;
	public string keyLv
	{
		get { return this._keyLv; }
		set { this._keyLv = value; }
	}
	/// <summary>
	/// upgradePay, upgradeDes and upgradeValue are raw strings that this class never splits or
	/// checks.
	/// </summary>
	public string _upgradePay;
	public string upgradePay
	{
		get { return this._upgradePay; }
		set { this._upgradePay = value; }
	}
	public string _upgradeDes;
	public string upgradeDes
	{
		get { return this._upgradeDes; }
		set { this._upgradeDes = value; }
	}
	public string _upgradeValue;
	public string upgradeValue
	{
		get { return this._upgradeValue; }
		set { this._upgradeValue = value; }
	}
	public string[,] GetOrder()
	{
	return new string[,] {
{"id","int"},
{"name","string"},
{"pictureID","int"},
{"keyLv","string"},
{"upgradePay","string"},
{"upgradeDes","string"},
{"upgradeValue","string"},
};
     }
}
