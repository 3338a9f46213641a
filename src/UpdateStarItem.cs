/*
 * Holds a star level and its coin cost as two ints, listed in that order by GetOrder.
 */
using System;

[System.Serializable]
public class UpdateStarItem : BaseProtocol
{
    public UpdateStarItem()
    {

    }

    public int _StarLevel;
    public int StarLevel
    {
        get { return _StarLevel; }
        set { _StarLevel = value; }
    }

    public int _CostCoin;
    public int CostCoin
    {
        get { return _CostCoin; }
        set { _CostCoin = value; }
    }

    public string[,] GetOrder()
    {
        return new string[,]
		{
			{"StarLevel",				"int"},
			{"CostCoin",				"int"},
		};
    }
}
