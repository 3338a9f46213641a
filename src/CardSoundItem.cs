/*
 * Holds a CardId with two sound-name strings that stay null until assigned; GetOrder builds a new
 * table listing the three fields in declaration order.
 */
using System;

[Serializable]
public class CardSoundItem : BaseProtocol
{
	public int _CardId;
	public string _UltSound;
	public string _DieSound;

	public string[,] GetOrder()
	{
		return new string[,]{
			{"CardId","int"},
			{"UltSound","string"},
			{"DieSound","string"},
		};
	}

	public int CardId
	{
		set { _CardId = value; }
		get { return _CardId; }
	}
	public string UltSound
	{
		set { _UltSound = value; }
		get { return _UltSound; }
	}
	public string DieSound
	{
		set { _DieSound = value; }
		get { return _DieSound; }
	}
}
