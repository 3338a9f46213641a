/*
 * Reuses everything declared by ConsumeInfoItem and only replaces GetOrder with its own fixed list
 * of columns.
 */
using System;

[System.Serializable]
public class ToolInfoItem : ConsumeInfoItem
{
    public ToolInfoItem()
    {

    }

    /// <summary>
    /// Overrides the base list with 17 name/type rows. UseType, CategoryI and Color are given as
    /// "byte", and IsRemark and CanAdd as "bool".
    /// </summary>
    public override string[,] GetOrder()
    {
        return new string[,]
		{
			{"ItemId",				"int"   },
			{"Name",				"string"   },
			{"Remark",			"string"   },
			{"Lv",				"int"   },
			{"UseRemark",				"string"   },
			{"OutPrice",				"int"   },
			{"UseType",				"byte"   },
			{"Img",				"int"   },
			{"CategoryI",				"byte"   },
			{"CategoryII",				"int"   },
			{"Color",				"byte"   },
			{"OrderId",				"int"   },
			{"Colour",				"string"   },
			{"IsRemark",				"bool"   },
			{"ItemSource",				"string"   },
			{"CanAdd",				"bool"   },
			{"ExcudeId",			"int"	}
		};
    }
}
