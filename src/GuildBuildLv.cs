/*
 * Holds one pair of int levels, keyLv and shopLv, and GetOrder tags both "int".
 */
using System;
[System.Serializable]
public class GuildBuildLv : BaseProtocol
{
	public int _keyLv;
	public int keyLv
	{
		get { return this._keyLv; }
		set { this._keyLv = value; }
	}
	public int _shopLv;
	public int shopLv
	{
		get { return this._shopLv; }
		set { this._shopLv = value; }
	}
	public string[,] GetOrder()
	{
	return new string[,] {
{"keyLv","int"},
{"shopLv","int"},
};
     }
}
