/*
 * Rebuilds the tutorial step and step-group tables from game data into static dictionaries keyed
 * by id, clearing each table before refilling it. A step group holds the ordered ids of its steps,
 * taken from a '#'-separated string. Each step turns stored integer codes into enums and parses
 * its widget names and extra settings. Both Load methods must run before a group or step can be
 * looked up.
 */
using UnityEngine;
using System.Collections.Generic;

//步骤配置类
public class StepConfig{
	
	
	public static Dictionary<int,StepConfig> dic = new Dictionary<int, StepConfig>();
	
	public static void Load(){
		dic.Clear ();
		
		LuaDictionary stepDictionary = GameData.Instance.StepDictionary;
		foreach (StepInfoItem item in stepDictionary.Values) {
			StepConfig config = new StepConfig();
			config.id = item.Id;
			// Casting an int to an enum does not check it, so an unknown code becomes an undefined
			// enum value instead of an error.
			config.targetType = (InteractionTargetType)item.TargetType;
			config.interactionType = (InteractionType)item.InteractionType;
			config.interactionWidgetName = item.InteractionWidgetName;
			config.markednessWidgets = SwitchUtil.Split2String(item.MarkednessWidgets,'#');
			config.dialogueId = item.DialogueId;
			config.enterHandler = (HandleType)item.EnterHandler;
			config.exitHandler = (HandleType)item.ExitHandler;
			config.ext = SwitchUtil.ExtConfigAnalysis(item.Ext);
			
			dic.Add(config.id, config);
		}
	}
	
	public int id;
	public InteractionTargetType targetType;
	public InteractionType interactionType;
	public string interactionWidgetName;
	public List<string> markednessWidgets;
	public int dialogueId;
	
	public HandleType enterHandler; //进入时执行的类型
	public HandleType exitHandler;
	public Dictionary<string,string> ext;
	
	
}

public class StepGroupConfig{
	public int id;
	public List<int> steps;
	
	public static Dictionary<int,StepGroupConfig> dic = new Dictionary<int, StepGroupConfig>();
	
	public static void Load(){
		dic.Clear ();
		
		LuaDictionary groupDictionary = GameData.Instance.StepGroupDictionary;
		foreach (StepGroupInfoItem item in groupDictionary.Values) {
			StepGroupConfig config = new StepGroupConfig();
			config.id = item.Id;
			config.steps = SwitchUtil.Split2Int(item.Steps,'#');
			
		// Duplicate group ids make Add throw, leaving the table partly filled.
		dic.Add(config.id, config);
		}
	}
}
