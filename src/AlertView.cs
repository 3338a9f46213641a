/*
 * Opens named pop-up views under the UI root and manages their life until they close. A single
 * shared instance runs the alertView Lua script once. Alert then finds or loads the view and gives
 * it a panel depth. It wires the Cancel, Sure and Close buttons to close the view and then run
 * optional Lua or C# callbacks. It passes the view and its data to the Lua function
 * alertView_Alert, then arranges a timed fade or a close on the next screen click. CloseAlertView
 * undoes the button wiring, returns the view to the UI cache, runs the stored close callback once
 * and lowers the shared depth counter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using SimpleFramework;

public class AlertView
{
	public const string CLOSE_CLICK_BUTTON = "CLOSE_CLICK_BUTTON";
	public const string CLOSE_CLICK_ORTHER = "CLOSE_CLICK_ORTHER";
	public const string CLOSE_TIME = "CLOSE_TIME";
	public const string SLID_ON_AND_OFF_TIME = "SLID_ON_AND_OFF_TIME";
	public const string CLOSE_FINGER_LEAVE = "CLOSE_FINGER_LEAVE";
	public const string CLOSE_CLICK_SCREEN = "CLOSE_CLICK_SCREEN";
	/// <summary>
	/// Running depth for views that have no fixed depth: each such Alert raises it by one and closing
	/// such a view lowers it by one, so from 500 two open views get 501 and 502.
	/// </summary>
	public static  int CurAlertDepth = 500;
	/// <summary>
	/// Fixed depth for the listed names; tips_common_lingjiangli sits one below at 699 and
	/// huodong_migong_transfer 100 above at 800.
	/// </summary>
	public static int TopViewDepth = 700;
	public static int heViewDepth = 50;
	
	static AlertView _Instance = null;
	/// <summary>
	/// Lua state in which the constructor ran the alertView script; Alert looks up alertView_Alert
	/// here.
	/// </summary>
	LuaScriptMgr _LuaLib = null;
	
	public delegate void CloseCallBack(GameObject go);
	public enum AlertType
	{
		ALERT_TIPS,							//提示界面
		ALERT_VIEW , 						//提示面板
	}
	
	/// <summary>
	/// Keyed by screen event name; only "SCREEN_CLICK" is used, holding the views to close on the
	/// next screen click.
	/// </summary>
	Dictionary<string, List<GameObject>> ViewEventDic;
	public CloseCallBack CloseCall = null;

	/// <summary>
	/// One close callback per view, run and removed by CloseAlertView; a second Alert on the same
	/// view replaces the entry.
	/// </summary>
	Dictionary<GameObject, CloseCallBack> CloseCallDic;
	/// <summary>
	/// Every view returned by Alert or MazeEventAlertTip, without duplicates; closing does not
	/// remove entries, only Clear does, so the bulk close methods test activeSelf.
	/// </summary>
	List<GameObject> AlertNameList;
	List<GameObject> DepthViewList;

	public AlertView ()
	{
		// The script must run before any Alert call so that alertView_Alert exists when it is
		// looked up.
		_LuaLib = mainLuaState.L;
		_LuaLib.DoFile("alertView");
		AlertNameList = new List<GameObject>();
		ViewEventDic = new Dictionary<string, List<GameObject>>();
		CloseCallDic = new Dictionary<GameObject, CloseCallBack>();
		DepthViewList = new List<GameObject>();
	}
	
	public static AlertView GetInstance()
	{
		// Created on first use; Clear resets this field, so the next call builds a fresh instance
		// that reruns the script.
		if(_Instance == null)
		{
			_Instance = new AlertView();
		}
		
		return _Instance;
	}

	/// <summary>
	/// Places a view at top depth only: no button wiring, Lua setup, close scheduling or close
	/// callback.
	/// </summary>
	public GameObject MazeEventAlertTip(string AlertName)
	{
		// GameObject.Find only returns active objects, so a hidden or cached view is not found
		// here and a new copy is loaded.
		GameObject View = GameObject.Find("UIRoot/"+ AlertName);
		if(View==null)
		{
			View = GameTools.LoadUI(AlertName);
		}
		if (View != null)
		{
			if(!AlertNameList.Contains(View))
			{
				AlertNameList.Add(View);
			}
			
			//设置当前界面深度
			UIPanel ViewPanel = View.GetComponent<UIPanel>();
			ViewPanel.depth = TopViewDepth;
			
			// Parenting first and then resetting scale and position puts the view centred at unit
			// scale whatever its prefab transform was.
			View.transform.parent = CPanelManager.Instance.UIRoot.transform;
			View.transform.localScale = new Vector3(1, 1, 1);
			View.transform.localPosition = new Vector3(0, 0, 0);
			return View;
		}
		return null;
	}

	//显示界面
	public GameObject Alert(string AlertName, object Data, string CloseWayPar, object CancelCallBack = null, object CertainCallBack = null, object CloseViewCallBack=null, bool isTop = false)
	{
		// Data must be a BaseInfo, since its Target and TipType are set before the Lua call. Each
		// callback may be a LuaFunction or a matching C# delegate, and CloseWayPar picks how the
		// view closes.
		GameObject View = GameObject.Find("UIRoot/"+ AlertName);
		if(View==null)
		{
			View = GameTools.LoadUI(AlertName);
		}
		if (View != null)
		{
			if(!AlertNameList.Contains(View))
			{
				AlertNameList.Add(View);
			}

			//设置当前界面深度
			UIPanel ViewPanel = View.GetComponent<UIPanel>();

			//通用奖励, 召唤结果界面有特殊深度要求
			if (AlertName == "tips_zhanduishengji") {
					ViewPanel.depth = TopViewDepth;
			} else if (AlertName == "tips_common_lingjiangli") {
				ViewPanel.depth = TopViewDepth - 1;
			} else if (AlertName == "huodong_zhanyouzhaomu_chakanjiangli") {
				ViewPanel.depth = AlertView.heViewDepth;
			} else if (AlertName == "tips_erciqueren") {
				ViewPanel.depth = TopViewDepth;
			} else if (AlertName == "tips_changan_biaotiwenben") {
				ViewPanel.depth = TopViewDepth;
			} else if (AlertName == "tips_changan_lieren") {
				ViewPanel.depth = TopViewDepth;
			} else if ( AlertName == "tips_changan_daoju") {
				ViewPanel.depth = TopViewDepth;
			} else if (AlertName == "tips_fankui_zidong") {
				ViewPanel.depth = TopViewDepth;
			} else if (AlertName == "huodong_migong_transfer") {
				ViewPanel.depth =TopViewDepth + 100 ;
			} else {
				// Other names stack: each call takes the next depth, so a newer alert draws above
				// older ones.
				CurAlertDepth++;
				DepthViewList.Add(View);
				ViewPanel.depth = CurAlertDepth;
			}

			// Looked up now but called only after the view is placed and Data is filled in.
			LuaFunction CreateLuaFunc = _LuaLib.GetFunction("alertView_Alert");
			//绑定
			GameObject CancelButton = UIManager.GetInstance().GetChildByName(View, "Button_Cancel");
			if(CancelButton != null)
			{
				// Assigning with = drops handlers left on a reused view. The user callback is then
				// appended with +=, so the view closes before that callback runs.
				UIEventListener.Get(CancelButton).onClick = delegate(GameObject go) {
					CloseAlertView(View);
				};

				if (CancelCallBack != null)
				{
					if (CancelCallBack is LuaFunction)
					{
						UIEventListener.Get(CancelButton).onClick += delegate(GameObject go) {
							(CancelCallBack as LuaFunction).Call(go);
						};
					}
					else
					{
						// A callback that is neither a LuaFunction nor a VoidDelegate becomes null
						// through as, and adding null leaves onClick unchanged.
						UIEventListener.Get(CancelButton).onClick += CancelCallBack as UIEventListener.VoidDelegate;
					}
				}
			}
			
			GameObject CertainButton = UIManager.GetInstance().GetChildByName(View, "Button_Sure");
			if(CertainButton != null)
			{
				// Sure closes first. It then forwards the click to the guide manager, except for
				// tips_common_lingjiangli, which sends a notification instead.
				UIEventListener.Get(CertainButton).onClick = delegate(GameObject go) {
					CloseAlertView(View);
					if (GuideUIManager.Instance.IsInUIGuide() && AlertName != "tips_common_lingjiangli")
					{
						GuideUIManager.Instance.InteractionListener(go.name, InteractionType.Click);
					}
					if (AlertName == "tips_common_lingjiangli")
					{
						UIManager.GetInstance().SendNotification("ONCLICK_OK_BUTTON_OF_COMMON_REWARD",null);
					}
				};

				if (CertainCallBack != null)
				{
					if (CertainCallBack is LuaFunction)
					{
						UIEventListener.Get(CertainButton).onClick += delegate(GameObject go) {
							(CertainCallBack as LuaFunction).Call(go);
						};
					}
					else
					{
						UIEventListener.Get(CertainButton).onClick += CertainCallBack as UIEventListener.VoidDelegate;
					}
				}
			}

			GameObject CloseButton = UIManager.GetInstance().GetChildByName(View, "Button_Close");
			if(CloseButton != null)
			{
				UIEventListener.Get(CloseButton).onClick = delegate(GameObject go) {
					CloseAlertView(View);
				};
			}

			if(CloseViewCallBack!=null)
			{
				// A LuaFunction and a VoidDelegate are both wrapped as CloseCallBack so that
				// CloseAlertView can call them the same way.
				CloseCallBack CloseCallFunc=null;
				if (CloseViewCallBack is LuaFunction)
				{
					CloseCallFunc = delegate(GameObject go) {
						(CloseViewCallBack as LuaFunction).Call(go);
					};
					
				}
				else if (CloseViewCallBack is UIEventListener.VoidDelegate)
				{
					CloseCallFunc = new CloseCallBack(CloseViewCallBack as UIEventListener.VoidDelegate);
				}
				else
				{
					CloseCallFunc = CloseViewCallBack as CloseCallBack;
				}
				CloseCallDic[View] = CloseCallFunc;
			}

			// If Data is null or not a BaseInfo, the as cast gives null and the next step throws
			// after the view is already placed and wired.
			View.transform.parent = CPanelManager.Instance.UIRoot.transform;
			View.transform.localScale = new Vector3(1, 1, 1);
			View.transform.localPosition = new Vector3(0, 0, 0);
			
			(Data as BaseInfo).Target = View;
			//记录界面类型
			(Data as BaseInfo).TipType = AlertName;
			//调用界面生成函数
			CreateLuaFunc.Call(View, Data);

			// Fades alpha to 0 with delay 0.5 and time 2; OnComplete closes the object that the
			// tweener passes back.
			if (CloseWayPar == AlertView.CLOSE_TIME)
			{
				TweenerCallBack.TweenCallBack Func = delegate(GameObject Go)
				{
					CloseAlertView(Go);
				};
				TweenerManager.GetInstance().AddTweener(View,TweenerManager.Hash(
					"alpha",TweenerManager.Hash("alpha",0,"delay",0.5f,"time",2, "Method", "easeOutBack","OnComplete",Func)
				));
			}
			else if (CloseWayPar == AlertView.SLID_ON_AND_OFF_TIME)
			{
				// Two tweens are added together and kept apart by delay: the first brings the view
				// to the local origin at full alpha over 2. The second starts after 4, moves it to
				// y 350 and fades it out, then closes it.
				TweenerManager.GetInstance().AddTweener(View, TweenerManager.Hash(
					"position", TweenerManager.Hash("x", 0, "y", 0, "z", 0, "delay", 0, "time", 2, "islocal", true, "Method", "easeOutBack", "OnComplete", null),
					"alpha", TweenerManager.Hash("alpha", 1, "delay", 0, "time", 2, "Method", "easeOutBack", "OnComplete", null)
				));

				TweenerCallBack.TweenCallBack Func = delegate(GameObject Go)
				{
					CloseAlertView(Go);
				};
				TweenerManager.GetInstance().AddTweener(View, TweenerManager.Hash(
					"position", TweenerManager.Hash("x", 0, "y", 350, "z", 0, "delay", 4, "time", 2, "islocal", true, "Method", "easeOutBack", "OnComplete", null),
					"alpha", TweenerManager.Hash("alpha", 0, "delay", 4, "time", 2, "Method", "easeOutBack", "OnComplete", Func)
				));
			}
			else if (CloseWayPar == AlertView.CLOSE_CLICK_SCREEN)
			{
				// CLOSE_CLICK_SCREEN and CLOSE_CLICK_ORTHER both register under SCREEN_CLICK;
				// other close ways register nothing here.
				if (!(ViewEventDic.ContainsKey("SCREEN_CLICK")))
				{
					ViewEventDic["SCREEN_CLICK"] = new List<GameObject>();
				}
				ViewEventDic["SCREEN_CLICK"].Add(View);
			}
			else if (CloseWayPar == AlertView.CLOSE_CLICK_ORTHER)
			{
				if (!(ViewEventDic.ContainsKey("SCREEN_CLICK")))
				{
					ViewEventDic["SCREEN_CLICK"] = new List<GameObject>();
				}
				ViewEventDic["SCREEN_CLICK"].Add(View);
			}
		}
		else
		{
			// On a missing view this logs and the method returns null.
			Debug.LogError("此界面"+AlertName+"不存在");
		}
		
		return View;
	}

	//隐藏界面
	public void CloseAlertView(GameObject go)
	{
		// Clearing the three buttons' onClick stops a cached and reused view from keeping closures
		// over this call.
		GameObject btn = UIManager.GetInstance().GetChildByName(go, "Button_Cancel");
		if(btn != null)
		{
			UIEventListener btnListener = btn.GetComponent<UIEventListener>();
			if(btnListener != null)
			{
				btnListener.onClick = null;
			}
		}

		btn = UIManager.GetInstance().GetChildByName(go, "Button_Sure");
		if(btn != null)
		{
			UIEventListener btnListener = btn.GetComponent<UIEventListener>();
			if(btnListener != null)
			{
				btnListener.onClick = null;
			}
		}

		btn = UIManager.GetInstance().GetChildByName(go, "Button_Close");
		if(btn != null)
		{
			UIEventListener btnListener = btn.GetComponent<UIEventListener>();
			if(btnListener != null)
			{
				btnListener.onClick = null;
			}
		}
		CacheManager.Instance.SaveCache(CacheType.CACHE_UI, go);
		if(CloseCallDic.ContainsKey(go))
		{
			// The callback runs before removal, after the view has gone back to the cache.
			CloseCallDic[go](go);
			CloseCallDic.Remove(go);
		}
		if (DepthViewList.Remove(go))
		{
			CurAlertDepth--;
		}
	}

	public void ReceiveScreenEvent( ScreenEvent Event)
	{
		if (Event.EventName == "SCREEN_CLICK")
		{
			// Each registered view is closed, then the list is emptied, so one registration fires
			// at most once.
			if (!(ViewEventDic.ContainsKey(Event.EventName)))
			{
				return ;
			}
			
			foreach (GameObject Go in ViewEventDic[Event.EventName])
			{
				CloseAlertView(Go);				
			}
			ViewEventDic[Event.EventName].Clear();
		}
	}


	public void Clear()
	{
		// Close callbacks are dropped without being run; still-active views are cached. Because
		// _LuaLib becomes null, this instance can no longer open alerts, and GetInstance builds a
		// new one.
		_Instance = null;
		_LuaLib = null;
		CloseCall = null;
		ViewEventDic.Clear();
		CloseCallDic.Clear();

		foreach (GameObject Node in AlertNameList)
		{		
			if(Node!=null&&Node.activeSelf)
			{
				CacheManager.Instance.SaveCache(CacheType.CACHE_UI, Node);
			}
		}
		AlertNameList.Clear();
	}

	/// <summary>
	/// 关闭所有弹出界面
	/// </summary>
	public void CloseAllTips()
	{
		// Unlike CloseAlertView, this only caches active views: buttons keep their handlers, close
		// callbacks don't run, the depth counter is unchanged and the list is kept.
		foreach (GameObject Node in AlertNameList)
		{
			if(Node!=null&&Node.activeSelf)
			{
				CacheManager.Instance.SaveCache(CacheType.CACHE_UI, Node);
			}
		}
	}

	public void CloseTipOfName(string tip_name)
	{
		foreach (GameObject Node in AlertNameList)
		{
			// Same as CloseAllTips but only for views whose GameObject name equals tip_name
			// exactly.
			if(Node!=null&&Node.activeSelf&&Node.name==tip_name)
			{
				CacheManager.Instance.SaveCache(CacheType.CACHE_UI, Node);
			}
		}
	}
}
