/*
 * Holds one suit record: an id, a name, an equipItem string, and three pairs of a description
 * string with an int value, named Two, Four and Six. GetOrder lists all nine in declaration order.
 */
using System;
[System.Serializable]
public class EquipmentData : BaseProtocol
{
	public int _suitId;
	public int suitId
	{
		get { return this._suitId; }
		set { this._suitId = value; }
	}
	public string _Name;
	public string Name
	{
		get { return this._Name; }
		set { this._Name = value; }
	}
	public string _equipItem;
	public string equipItem
	{
		get { return this._equipItem; }
		set { this._equipItem = value; }
	}
	/// <summary>
	/// Each Des string is followed by its CMD int, and GetOrder keeps that pairing with the
	/// description first, at rows 3-4, 5-6 and 7-8.
	/// </summary>
	public string _attributeTwoDes;
	public string attributeTwoDes
	{
		get { return this._attributeTwoDes; }
		set { this._attributeTwoDes = value; }
	}
	public int _attributeTwoCMD;
	public int attributeTwoCMD
	{
		get { return this._attributeTwoCMD; }
		set { this._attributeTwoCMD = value; }
	}
	public string _attributeFourDes;
	public string attributeFourDes
	{
		get { return this._attributeFourDes; }
		set { this._attributeFourDes = value; }
	}
	public int _attributeFourCMD;
	public int attributeFourCMD
	{
		get { return this._attributeFourCMD; }
		set { this._attributeFourCMD = value; }
	}
	public string _attributeSixDes;
	public string attributeSixDes
	{
		get { return this._attributeSixDes; }
		set { this._attributeSixDes = value; }
	}
	public int _attributeSixCMD;
	public int attributeSixCMD
	{
		get { return this._attributeSixCMD; }
		set { this._attributeSixCMD = value; }
	}
	/// <summary>
	/// Not virtual. Each call builds a new 9-by-2 array whose first row is {"suitId","int"}.
	/// </summary>
	public string[,] GetOrder()
	{
	return new string[,] {
{"suitId","int"},
{"Name","string"},
{"equipItem","string"},
{"attributeTwoDes","string"},
{"attributeTwoCMD","int"},
{"attributeFourDes","string"},
{"attributeFourCMD","int"},
{"attributeSixDes","string"},
{"attributeSixCMD","int"},
};
     }
}
