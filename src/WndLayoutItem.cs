/*
 * Holds a window name, its layout id and a mutex flag, and describes them through an overridable
 * GetOrder.
 */
using System;

[System.Serializable]
public class WndLayoutItem: BaseProtocol
{
	public WndLayoutItem()
	{

	}
	/// <summary>
	/// 窗口名
	/// </summary>
	public string _WindowName;
	public string  WindowName
	{
		get { return _WindowName;}
		set { _WindowName = value; }
	}

	/// <summary>
	/// 窗口布局ID
	/// </summary>
	public int _LayoutId;
	public int  LayoutId
	{
		get { return _LayoutId;}
		set { _LayoutId = value; }
	}

	/// <summary>
	/// 是否互斥
	/// </summary>
	public bool _Mutex;
	public bool  Mutex
	{
		get { return _Mutex;}
		set { _Mutex = value; }
	}


	/// <summary>
	/// This GetOrder is virtual, so a subclass can replace the rows. The bool Mutex is given the
	/// type name "Boolean" here, where ToolInfoItem writes "bool".
	/// </summary>
	public virtual string[,] GetOrder()
	{
		return new string[,]
		{
			        {"WindowName","string"},
        			{"LayoutId","int"},
        			{"Mutex","Boolean"},
		};
	}
}
