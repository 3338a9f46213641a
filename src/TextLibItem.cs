/*
 * Pairs a numeric text id with its text content and lists both, in that order, through GetOrder.
 */
using System;

[System.Serializable]
public class TextLibItem : BaseProtocol
{
    public TextLibItem()
    {

    }

    /// <summary>
    /// 文本ID
    /// </summary>
    public int _Id;
    public int Id
    {
        get { return _Id; }
        set { _Id = value; }
    }

    /// <summary>
    /// 文本内容
    /// </summary>
    public string _Text;
    public string Text
    {
        get { return _Text; }
        set { _Text = value; }
    }

    public string[,] GetOrder()
    {
        return new string[,]
		{
			{"Id",				"int"   },
			{"Text",				"string"   },
		};
    }
}
