/*
 * Holds one activity record as eleven public fields, one int and ten strings, each mirrored by a
 * lowercase property that reads and writes that field directly. GetOrder lists the same eleven
 * names with their type names in field order, so its names match the properties, not the
 * underscore fields.
 */
using UnityEngine;
using System;


[Serializable]
public class ActivityItem : BaseProtocol
{
    public int _Id;
    public string _Keys;
    public string _Money;
    public string _Rmb;
    public string _Awards;
    public string _AwardCount;
    public string _FavorableDesc;
    public string _Others;
    public string _Items;
    public string _Desc;
    public string _Rule;

    public ActivityItem()
    {

    }


    /// <summary>
    /// Builds a new 11-by-2 array on each call: column 0 is a property name and column 1 its type
    /// name, so row 0 is id/int and row 10 is rule/string. A field added to the class needs a
    /// matching row here to appear in this list.
    /// </summary>
    public string[,] GetOrder()
    {
        
        return new string[,]{{"id", "int"},
{"keys", "string"},
{"money", "string"},
{"rmb", "string"},
{"awards", "string"},
{"awardCount", "string"},
{"favorableDesc", "string"},
{"others", "string"},
{"items", "string"},
{"desc", "string"},
{"rule", "string"},

    };
    }

    public int id
    {
        get { return _Id; }
        set { _Id = value; }
    }
    
    public string keys
    {
        get { return _Keys; }
        set { _Keys = value; }
    }
    
    public string money
    {
        get { return _Money; }
        set { _Money = value; }
    }
    
    public string rmb
    {
        get { return _Rmb; }
        set { _Rmb = value; }
    }
    
    public string awards
    {
        get { return _Awards; }
        set { _Awards = value; }
    }
    
    public string awardCount
    {
        get { return _AwardCount; }
        set { _AwardCount = value; }
    }
    
    public string favorableDesc
    {
        get { return _FavorableDesc; }
        set { _FavorableDesc = value; }
    }
    
    public string others
    {
        get { return _Others; }
        set { _Others = value; }
    }
    
    public string items
    {
        get { return _Items; }
        set { _Items = value; }
    }
    
    public string desc
    {
        get { return _Desc; }
        set { _Desc = value; }
    }
    
    public string rule
    {
        get { return _Rule; }
        set { _Rule = value; }
    }
    

}
