/*
 * Runs a unit's AI by handing per-frame updates, skill-trigger checks, target selection and
 * movement to a replaceable ActionModel chosen from the unit's config. Awake leaves it disabled;
 * Born builds the first model and enables it, so Update never runs without a model. Damage
 * callbacks collect distinct melee attackers, and once per check period the WhenBeConvergingAttack
 * passive fires if at least two attackers hit. A melee hit also switches a forward-moving unit to
 * attacking the nearest enemy.
 */
using UnityEngine;
using System.Collections.Generic;


public class UnitAiComponent :MonoBehaviour{

	public bool m_IsPause = false;

	//行动模型属性
	public EnumLibrary.ActionModel m_ActionModelType;

	/// <summary>
	/// Refreshed from m_ConvergingAttackers.Count each Update.
	/// </summary>
	public int m_ConvergingCount;		//合击次数
	ActionModel m_ActionModel;
	Unit m_Self;
	List<Unit> m_Targets;
	Unit m_Move2Target;

	List<UnitPropData> m_ConvergingAttackers;	//合击技能的攻击者
	float m_ConvergingAttackCheckPeriodPass;	//合击技能检测累计计时器
	/// <summary>
	/// Measured in Time.deltaTime units, so the attacker list is checked and cleared about once per
	/// second.
	/// </summary>
	float m_ConvergingAttackCheckPeriod = 1;	//合击技能检测周期

	public ActionModel ActionModel{
		get{return m_ActionModel;}
	}

	//要移动到的战斗目标单位
	public Unit Move2Target{
		get{return m_Move2Target;}
	}
	//当前技能目标单位
	public List<Unit> Targets{
		get{return m_Targets;}
	}
		
	public void Pause() {
		m_IsPause= true;
	}
	
	public void Resume() {
		m_IsPause = false;
	}

	public void Destroy() {
		// The AI's references are cleared, then its action model is destroyed, then this component
		// is removed.
		m_Self = null;
		m_Targets.Clear();
		m_Targets = null;
		m_Move2Target = null;
		m_ConvergingAttackers.Clear();
		m_ConvergingAttackers = null;
		m_ActionModel.Destroy();
		Destroy(this);
	}
	
	public void Born() {
		// Needs the Unit's attribute component to be initialised, because the config's actionModel
		// value chooses the model.
		InitActionModel(m_Self.AttributeComp.Prop.Config.actionModel);
		enabled = true;
	}
	
	void Awake(){
		enabled = false;
		// Unit.Init adds this component with AddComponent, which runs Awake at once, so the
		// sibling Unit is already present.
		m_Self = GetComponent<Unit>();
		m_Targets = new List<Unit>();
		m_ConvergingAttackers = new List<UnitPropData>();
	}

	protected void Start () {
	}
	
	protected void Update () {

		if(m_IsPause) return;

		m_ActionModel.UpdateX();

		//检查哪个合击技能能用
		m_ConvergingCount = m_ConvergingAttackers.Count;
		m_ConvergingAttackCheckPeriodPass += Time.deltaTime;
		// With deltaTime 0.4, the third frame reaches 1.2, which is over 1; two or more distinct
		// attackers trigger the passive, and the list is cleared whether they did or not.
		if(m_ConvergingAttackCheckPeriodPass > m_ConvergingAttackCheckPeriod){
			m_ConvergingAttackCheckPeriodPass = 0;
			if(m_ConvergingAttackers.Count >= 2){
				m_Self.SkillComp.CheckPassiveTriggerSkill(EnumLibrary.SkillTriggerType.WhenBeConvergingAttack);
			}
			m_ConvergingAttackers.Clear();
		}
	}

	protected void FixedUpdate(){

		if(m_IsPause) return;

		m_ActionModel.FiexdUpdateX();
	}


	//---------------------------- AI ----------------------------///

	// 根据单位的配置寻路算法类型
	public void InitActionModel(int type){
		// Cases 1 and 3 branch in the same way; case 2 needs a position point for the unit's
		// stance; any other value builds no model.
		switch(type){
		//攻击最近 + 敌人
		case 1:
			if(BattleApp.Instance.InBattleArea(m_Self.GetPosition())){
				ChangeActionModel(EnumLibrary.ActionModel.ATTACK_NEAREST_MODEL);
			}else{
				ChangeActionModel(EnumLibrary.ActionModel.MOVE_FORWARD_MODEL);
			}
		break;
		//原地战斗 + 站位点
		case 2:
			if(BattleApp.Instance.PositionPoints.ContainsKey(m_Self.Stance)){
				ChangeActionModel(EnumLibrary.ActionModel.PATHING_MODEL,m_Self.Stance);
			}else{
				ChangeActionModel(EnumLibrary.ActionModel.ATTACK_NEAREST_MODEL);
			}
		break;
		//直线推进 + 怪物
		case 3:
			if(BattleApp.Instance.InBattleArea(m_Self.GetPosition())){
				ChangeActionModel(EnumLibrary.ActionModel.ATTACK_NEAREST_MODEL);
			}else{
				ChangeActionModel(EnumLibrary.ActionModel.MOVE_FORWARD_MODEL);
			}
		break;
		}
	}


	//改变行动模型(用于特殊情况改变寻路算法)
	public void ChangeActionModel(EnumLibrary.ActionModel model,params object[] pas){

	    m_ActionModelType = model;

		// The old model is destroyed before its replacement is built; an enum value with no case
		// leaves m_ActionModel null.
		if(m_ActionModel != null){
			m_ActionModel.Destroy();
			m_ActionModel = null;
		}

		switch(m_ActionModelType){
		case EnumLibrary.ActionModel.PATHING_MODEL:
			m_ActionModel = new PathingModel(m_Self,pas);
		break;
		case EnumLibrary.ActionModel.MOVE_FORWARD_MODEL:
			m_ActionModel = new MoveForwardModel(m_Self,pas);
		break;
		case EnumLibrary.ActionModel.ATTACK_NEAREST_MODEL:
			m_ActionModel = new AttackNearestModel(m_Self,pas);
		break;
		case EnumLibrary.ActionModel.LOCK_ATTACK_MODEL:
			m_ActionModel = new LockAttackModel(m_Self,pas);
		break;
		case EnumLibrary.ActionModel.DASH_MODEL:
			m_ActionModel = new DashModel(m_Self ,pas);
			break;
		case EnumLibrary.ActionModel.LINE_PEG_TOP_MODEL:
			m_ActionModel = new LinePegTopModel(m_Self, pas);
		break;
		case EnumLibrary.ActionModel.WHIRL_PEG_TOP_MODEL:
			m_ActionModel = new WhirlPegTopModel(m_Self, pas);
			break;
		case EnumLibrary.ActionModel.RUSH_MODEL:
			m_ActionModel = new RushModel(m_Self, pas);
			break;
		case EnumLibrary.ActionModel.FEAR_MODEL:
			m_ActionModel = new FearModel(m_Self, pas);
		break;
		case EnumLibrary.ActionModel.BE_SNEER_MODEL:
			m_ActionModel = new BeSneerModel(m_Self, pas);
			break;

		}
	}

	//释放技能前要做的判断
	public bool CanTriggerThisSkill(BaseSkill skill){

		//狂暴克隆体只释放普通技能
		if(m_Self.Type ==  UnitType.Clone && skill.Config.type != EnumLibrary.SkillType.SKILL_NORMAL_ATTACK){
			return false;
		}

		//根据RM返回来的数据决定是否触发技能
		if(m_ActionModel.CanTriggerThisSkill(skill)
		   && m_Self.StateComp.CanTriggerThisSkill(skill) == 1)
		{
			return true;
		}
		return false;
	}
	
	//没有技能触发时要做的事情
	public void WhenNoSkillTrigger(){
		//完全控制无法移动
		if(!m_Self.BuffComp.IsCanNotMove() && m_Targets.Count == 0){
			m_Move2Target = m_ActionModel.Move2Target();
			if(m_Move2Target != null){

				//替换自己的目标
				m_Self.PathingComp.Move(m_Move2Target);
			}
		}
	}
	
	//技能触发时要做的事情
	public void WhenSkillTrigger(BaseSkill skill){
		m_ActionModel.WhenSkillTrigger(skill);
		m_Self.PathingComp.WhenSkillTrigger();
	}
	
	//技能结束时要做的事情
	public void WhenSkillEnd(BaseSkill skill){
		m_ActionModel.WhenSkillEnd(skill);
	}
	
	// 根据目标节点的个数/所在的位置决定是否移动到目标身边
	// 一般技能触发时会调用
	public List<Unit> FindTargets(List<Unit> targets,BaseSkill skill) {
		// The model's result replaces m_Targets, which WhenNoSkillTrigger checks.
		m_Targets = m_ActionModel.GetTargets(targets,skill);
		return m_Targets;
	}

	//受到攻击的回调
	public void WhenDamage(BaseCommand.HurtInfo info,UnitPropData attacker){
		//检测合击技能,指的是非远程攻击
		if(info.HurtType == BaseCommand.HurtType.HURT_NORMAL
		   && !attacker.Config.isRemote
		   && !m_ConvergingAttackers.Contains(attacker)
		   ){
			m_ConvergingAttackers.Add(attacker);
		}
		
		//如果是直线推进，遇到敌人转停止推进
		if(m_ActionModelType == EnumLibrary.ActionModel.MOVE_FORWARD_MODEL
		   && !attacker.Config.isRemote){
			ChangeActionModel(EnumLibrary.ActionModel.ATTACK_NEAREST_MODEL);
		}
	}


}
