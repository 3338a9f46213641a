/*
 * Drives the battle tutorial from battle events. On Start it subscribes EventHandler to four event
 * types and schedules a one-shot 10-second timer that dispatches a "timing" event back through the
 * same event manager. EventHandler turns each event into a target id and scans driveDatas for the
 * first entry with the matching type and id, then shows that step group through TutorialManager.
 * The same file keeps the dialogue table, rebuilt from game data into a static dictionary keyed by
 * id.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BattleTutorialController : MonoBehaviour {

	public List<DriveData> driveDatas;
	private GameObject m_JumpButtom;//跳过按钮

	void Awake(){

	}

	// Use this for initialization
	void Start () {
		LEventManager.GetInstance ().AddEventListener ("active_skill_release_completed", EventHandler);
		LEventManager.GetInstance ().AddEventListener ("eng_full", EventHandler);
		LEventManager.GetInstance ().AddEventListener ("dead", EventHandler);
		LEventManager.GetInstance ().AddEventListener ("timing", EventHandler);

		// This event is heard by this object's own "timing" listener, so the delayed trigger
		// reaches EventHandler like any other battle event.
		NormlTimerEvent timer = new NormlTimerEvent ();
		timer.CallbackEvent = DelayTrigge_XiaoJie;
		BattleApp.Instance.TimerMgr.AddTimer(10f, timer, TimerType.Once);

	}


	//教程界面中添加跳过按钮
	public void SetSkipButtom(){
		GameObject CanvasGob = GameObject.Find ("UIRoot/BattleUi");

		m_JumpButtom = GameTools.LoadUI("Battle_Button_Jump",false);
		m_JumpButtom.transform.parent = CanvasGob.transform;
		// The position is in the parent's local space, so it depends on the BattleUi canvas
		// layout.
		m_JumpButtom.transform.localPosition = new Vector3 (-520,300,0);
		m_JumpButtom.transform.localScale = new Vector3 (1,1,1);

		UIEventListener.Get(m_JumpButtom).onClick += OnClickHandler;
	}

	private void OnClickHandler(GameObject go){
		Time.timeScale = 1;
		BattleApp.Instance.IsSkipBattle = true;
		BattleApp.Instance.Pause ();
		BattleUIManager.Instance.ShowBattleResult (true);


	}


	//延时10秒触发小杰
	private void DelayTrigge_XiaoJie(){
		// Nothing is shown unless driveDatas holds a Timing entry whose targetId is 1009;
		// otherwise EventHandler finds no match and the event is ignored.
		TimeEvent te = new TimeEvent ("timing");
		te.TriggerId = 1009;
		LEventManager.GetInstance ().DispatchEvent (te);
	}


	void OnDestroy(){
		TutorialManager.Instance.Destroy ();
		m_JumpButtom = null;
	}

	/**
	 * 监听游戏的事件 
	 */
	public void EventHandler(LEvent e){
		// For unit events the key is the unit's config id, not its runtime uid. For example, a
		// unit whose config id is 20 matches an entry with targetId 20 whichever instance fired
		// the event.
		int targetId = 0;
		switch(e.EventType){
		case "eng_full":
			// The `as` cast yields null for any other event class, which then throws, so
			// "eng_full" events must carry a SkillEvent.
			targetId = UnitManager.GetInstance ().GetData ((e as SkillEvent).TriggerUid).Config.id;
			// Only the first matching entry is used, because of the return. The stepGroupId must
			// already be loaded into StepGroupConfig.dic, or the lookup throws
			// KeyNotFoundException.
			foreach (DriveData data in driveDatas) {
				if (data.type == BattleEventType.EngFull && data.targetId == targetId) {
					TutorialManager.Instance.Show (StepGroupConfig.dic [data.stepGroupId]);
					return;
				}
			}
			break;
		case "active_skill_release_completed":
			targetId = UnitManager.GetInstance ().GetData ((e as SkillEvent).TriggerUid).Config.id;
			foreach (DriveData data in driveDatas) {
				if (data.type == BattleEventType.ActiveSkillCompleted && data.targetId == targetId) {
					TutorialManager.Instance.Show (StepGroupConfig.dic [data.stepGroupId]);
					return;
				}
			}
			break;
		case "dead":
			targetId = UnitManager.GetInstance ().GetData ((e as UnitEvent).TriggerUid).Config.id;
			foreach (DriveData data in driveDatas) {
				if (data.type == BattleEventType.UnitDead && data.targetId == targetId) {
					TutorialManager.Instance.Show (StepGroupConfig.dic [data.stepGroupId]);
					return;
				}
			}
			break;
		case "timing":
			// Timer events carry their own trigger id, so no unit lookup is made.
			targetId = (e as TimeEvent).TriggerId;
			foreach (DriveData data in driveDatas) {
				if (data.type == BattleEventType.Timing && data.targetId == targetId) {
					TutorialManager.Instance.Show (StepGroupConfig.dic [data.stepGroupId]);
					return;
				}
			}
			break;
		}
	}
}

/// <summary>
/// Being Serializable lets Unity show and edit the driveDatas list in the inspector.
/// </summary>
[Serializable]
public class DriveData{
	public BattleEventType type;
	public int targetId;
	public int stepGroupId;
}


public class DialogueConfig{
	public int id;
	public bool isRight;
	public string content;
	public string bust;
	
	public static Dictionary<int,DialogueConfig> dic = new Dictionary<int, DialogueConfig>();
	
	public static void Load(){
		// Clearing first lets Load be called again to rebuild the table; a repeated Id within one
		// load makes Add throw ArgumentException.
		dic.Clear ();
		
		LuaDictionary dialogueDictionary = GameData.Instance.DialogueDictionary;
		foreach (DialogueInfoItem item in dialogueDictionary.Values) {
			DialogueConfig config = new DialogueConfig();
			config.id = item.Id;
			config.isRight = item.IsRight;
			config.content = item.Content;
			config.bust = item.Bust;
			
			dic.Add(config.id, config);
		}
	}
}
