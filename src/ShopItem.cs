/*
 * Describes one shop listing as serializable data: goods and item ids, a name, currency, price,
 * amount and discount. Each value sits in a public underscore field with a matching pass-through
 * property.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ShopItem : BaseProtocol
{
    public int _GoodsId;
    public int _ItemId;
    public string _Name;
    public int _Currency;
    public int _Price;
    /// <summary>
    /// Amount is kept as a string, unlike the integer Price and Discount, and GetOrder tags it
    /// "string" to match.
    /// </summary>
    public string _Amount;
    public int _Discount;
    #region ///properties
    public int GoodsId
    {
        get
        {
            return _GoodsId;
        }
        set
        {
            _GoodsId = value;
        }
    }
    public int ItemId
    {
        get
        {
            return _ItemId;
        }
        set
        {
            _ItemId = value;
        }
    }
    public string Name
    {
        get
        {
            return _Name;
        }
        set
        {
            _Name = value;
        }
    }
    public int Currency
    {
        get
        {
            return _Currency;
        }
        set
        {
            _Currency = value;
        }
    }
    public int Price
    {
        get
        {
            return _Price;
        }
        set
        {
            _Price = value;
        }
    }
    public string Amount
    {
        get
        {
            return _Amount;
        }
        set
        {
            _Amount = value;
        }
    }
    public int Discount
    {
        get
        {
            return _Discount;
        }
        set
        {
            _Discount = value;
        }
    }
    #endregion

    /// <summary>
    /// Virtual, so a subclass can return its own table. This one returns a new string[7,2] on each
    /// call, listing the seven properties as name/type pairs in field declaration order.
    /// </summary>
    public virtual string[,] GetOrder()
    {
        return new string[,] { {"GoodsId","int"},{"ItemId","int"},{"Name","string"},{"Currency","int"},{"Price","int"},{"Amount","string"},{"Discount","int"}};
    }
}
