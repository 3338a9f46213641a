/*
 * Holds one chapter row of fifteen fields, each with a property of the same name that stores the
 * value with no checks. Links to other rows are plain ints, and list-like or positional data is
 * kept as unparsed strings. GetOrder builds a new name/type table whose rows follow the field
 * declaration order exactly.
 */
using System;

[Serializable]
public class ChapterItem : BaseProtocol
{
	public int _Id;
	public string _Name;		//章节名称
	/// <summary>
	/// Any int is accepted here; nothing in the class limits it to the two values named in the
	/// comment.
	/// </summary>
	public int _Type;			//章节模式1－正常模式；2－精英模式
	/// <summary>
	/// _preId and _NextId are stored as given; nothing here checks that they name existing rows.
	/// </summary>
	public int _preId;
	public int _NextId;
	public string _ResName;
	public int _Lv;
	public int _ChapterId;
	/// <summary>
	/// _Awards, _Routes and _coordinate are single strings, and this class does not split or parse
	/// them.
	/// </summary>
	public string _Awards;
	public string _Routes;
	public int _belongTo;
	public string _coordinate;//章坐标
	public int _ModeCount; //关卡个数
	/// <summary>
	/// _FirstModeID and _GiftCount are strings, not ints, and GetOrder lists them as "string".
	/// </summary>
	public string _FirstModeID; //第一关的ModeID
	public string _GiftCount;//章背后的宝箱个数

	public int Id
	{
		set { _Id = value; }
		get { return _Id; }
	}
	public string Name
	{
		set { _Name = value; }
		get { return _Name; }
	}
	public int Type
	{
		set { _Type = value; }
		get { return _Type; }
	}
	public int preId
	{
		set { _preId = value; }
		get { return _preId; }
	}
	public int NextId
	{
		set { _NextId = value; }
		get { return _NextId; }
	}
	public string ResName
	{
		set { _ResName = value; }
		get { return _ResName; }
	}
	public int Lv
	{
		set { _Lv = value; }
		get { return _Lv; }
	}
	public int ChapterId
	{
		set { _ChapterId = value; }
		get { return _ChapterId; }
	}
	public string Awards
	{
		set { _Awards = value; }
		get { return _Awards; }
	}
	public string Routes
	{
		set { _Routes = value; }
		get { return _Routes; }
	}
	public int belongTo
	{
		set { _belongTo = value; }
		get { return _belongTo; }
	}
	public string coordinate
	{
		set { _coordinate = value; }
		get { return _coordinate; }
	}
	public int ModeCount
	{
		set { _ModeCount = value; }
		get { return _ModeCount; }
	}
	public string FirstModeID
	{
		set { _FirstModeID = value; }
		get { return _FirstModeID; }
	}
	public string GiftCount
	{
		set { _GiftCount = value; }
		get { return _GiftCount; }
	}

	/// <summary>
	/// Lower-case names such as preId, belongTo and coordinate appear here exactly as the property
	/// names do.
	/// </summary>
	public string[,] GetOrder()
	{
		return new string[,]{
			{"Id","int"},
			{"Name","string"},
			{"Type","int"},
			{"preId","int"},
			{"NextId","int"},
			{"ResName","string"},
			{"Lv","int"},
			{"ChapterId","int"},
			{"Awards","string"},
			{"Routes","string"},
			{"belongTo","int"},
			{"coordinate","string"},
			{"ModeCount","int"},
			{"FirstModeID","string"},
			{"GiftCount","string"},
		};
	}
}
