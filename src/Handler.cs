/*
 * Actions a tutorial step runs, each a Handler subclass taking the StepConfig. Pause and resume go
 * to BattleApp. The nothing handler does nothing. The energy handler applies ChangeCdByPercent(1)
 * to the active skill of every unit with the id in ext.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class Handler {
	public abstract void Handle(StepConfig config);
}

/**
 * 能量充满
 */
public class EngFullHandler : Handler{
	public override void Handle(StepConfig config){
		int id = 0;
		// If "eng_full_id" is missing, the id stays 0 and the lookup uses unit id 0.
		if(config.ext.ContainsKey("eng_full_id")){
			id = int.Parse(config.ext["eng_full_id"]);
		}
		List<Unit> list = UnitManager.GetInstance ().GetUnitById (id);
		
		foreach (Unit unit in list) {
			unit.SkillComp.GetActiveSkill().ChangeCdByPercent(1);
		}
	}
}

public class NothingHandler : Handler{
	public override void Handle(StepConfig config){
	}
}

public class PauseHandler : Handler{
	public override void Handle(StepConfig config){
		BattleApp.Instance.Pause ();
	}
}

public class ResumeHandler : Handler{
	public override void Handle(StepConfig config){
		BattleApp.Instance.Resume ();
	}
}
