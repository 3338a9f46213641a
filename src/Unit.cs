/*
 * Holds one battle unit: it adds and owns the unit's attribute, buff, AI, state, animation,
 * health, skill, shader, statistics, steering and pathing components, then routes lifecycle and
 * skill events between them. Awake disables Update, Init must run next to create every component,
 * and Born runs the birth commands and re-enables Update. A skill moves m_SkillStatus from Normal
 * to GuideSkill on start, to CastSkill on cast and back to Normal on end or break. Death goes
 * DeadCheck, then a two-second timer to CheckEdgeDeadTrigger, then Dead, which fades the model and
 * calls Hide to return the unit to the pool.
 */
using UnityEngine;
using System.Collections.Generic;

//单位类
public class Unit:MonoBehaviour {

	/// <summary>
	/// Set by Pause and cleared by Resume; while true, Update skips the life-time countdown.
	/// </summary>
	public bool m_IsPause = false;
	
	public string m_CurSkillName;	//当前技能名字

	/// <summary>
	/// Zero means no time limit; a positive value counts down in Update and calls DeadCheck when it
	/// reaches zero.
	/// </summary>
	public float m_LifeTime;		//存在时间
	public float LifeTime{
		get{return m_LifeTime;}
		set{m_LifeTime = value;}
	}
	/// <summary>
	/// Zero disables the limit; a nonzero value ends the unit in OnSkillEnd once the statistics
	/// component's NorAtkCount reaches it.
	/// </summary>
	public int m_NorAttackCount = 0;	//普通攻击次数
	/// <summary>
	/// Zero disables the limit; a nonzero value is compared with the statistics component's
	/// SkillTriggerCount in OnSkillEnd.
	/// </summary>
	public int m_SkillTriggerCount = 0;	//技能释放的次数
	public int AttackCount{		//普通攻击次数
		get{return m_NorAttackCount;}
		set{m_NorAttackCount = value;}
	}
	public int SkillTriggerCount{	//技能触发次数
		get{return m_SkillTriggerCount;}
		set{m_SkillTriggerCount = value;}
	}

	public UnitType Type{		//Unit类型
		get{return m_Type;}
	}

	private UnitPropData m_ParentData = null;	//父节点
	public UnitPropData ParentData{
		get{return m_ParentData;}
	}

	public float m_InheritPercent = 0;	//影响源的百分比
	public float InheritPercent{		//属性继承百分比
		get{return m_InheritPercent;}
		set{m_InheritPercent = value;}
	}

	public float m_ExtraHurt = 0;
	public float ExtraHurt {
		get{ return m_ExtraHurt;}
		set{ m_ExtraHurt = value;}
	}
	

	/// <summary>
	/// When true, the first skill that finishes through OnSkillEnd sends the unit into DeadCheck.
	/// </summary>
	private bool m_IsOnceSkill = false;		//是否是攻击一次就死的
	public bool IsOnceSkill{
		set{m_IsOnceSkill = value;}
	}

	/// <summary>
	/// Written by DeadCheck and read by Dead for kill credit, and by OnSkillEnd when the last skill
	/// ends.
	/// </summary>
	private UnitPropData m_Killer;		//杀死自己的人

	public enum SkillStatus{	//技能状态
		Normal = 0,
		GuideSkill,
		CastSkill,
	}

	public UnitType m_Type = UnitType.None;
	public int m_Uid;

	/// <summary>
	/// Widened to int by Stance; UnitAiComponent uses it as the key into BattleApp's position
	/// points.
	/// </summary>
	private byte m_Stance;	//站位
	public int Stance{
		get{return m_Stance;}
	}

	/// <summary>
	/// Exposed as aAttackStatus; CheckEdgeDeadTrigger calls Dead straight away only while this is
	/// Normal.
	/// </summary>
	public SkillStatus m_SkillStatus = SkillStatus.Normal;	//是否在吟唱
	private List<AttachSkillTrigger> m_AttachSkillTriggers;	//附加技能
	public List<AttachSkillTrigger> AttachSkillTriggers{
		get{return m_AttachSkillTriggers;}
		set{m_AttachSkillTriggers = value;}
	}

	UnitAiComponent m_AiComp;	//ai
	UnitHealthComponent m_HealthComp;	//健康组件
	UnitAnimationComponent m_AnimationComp;	//动画组件
	UnitAttributeComponent m_AttributeComp; //属性
	UnitSkillComponent m_SkillComp; //技能
	UnitBuffComponent m_BuffComp;	//属性状态组件
	UnitStateComponent m_StateComp;	//状态组件
	UnitShaderComponent m_ShaderComp;	//Shader
	UnitStatisticalComponent m_Statistilcal;	//统计组件
	Dictionary<string, Transform> m_Anchors;	//骨骼点
	/// <summary>
	/// Non-null only between OnSkillStart and OnSkillEnd, BreakSkill or BreakAction.
	/// </summary>
	BaseSkill m_CastingSkill = null;

	Transform m_Transform;	
	Transform m_Shadow;		//阴影
	//model
	Transform m_DefaultModel;
	/// <summary>
	/// Either m_DefaultModel or the model spawned by ChangeModel; GetModelPosition reads it.
	/// </summary>
	Transform m_CurModel;

	SteeringComponent m_SteeringComp;
	PathingComponent m_PathingComp;

	private LifeBar m_LifeBar;	//血条
	public LifeBar LifeBar{
		get{return m_LifeBar;}
		set{m_LifeBar = value;}
	}
	
	private SkillProgressBar m_SkillProgressBar;	//技能UI
	public SkillProgressBar SkillProgressBar{
		get{return m_SkillProgressBar;}
		set{m_SkillProgressBar = value;}
	}

	public bool IsPause{
		get{return m_IsPause;}
	}

	public int UID{
		get{return m_Uid;}
	}
	public Transform Transform{
		get{return m_Transform;}
	}

	public UnitShaderComponent ShaderComp{
		get{return m_ShaderComp;}
	}

	public UnitStateComponent StateComp{
		get{return m_StateComp;}
	}
	public UnitAiComponent AiComp{
		get{return m_AiComp;}
	}
	public SkillStatus aAttackStatus{
		get{return m_SkillStatus;}
	}
	public UnitAnimationComponent AnimationComp{
		get{return m_AnimationComp;}
	}
	public UnitBuffComponent BuffComp{
		get{return m_BuffComp;}
	}
	public UnitStatisticalComponent StatistilcalComp{
		get{return m_Statistilcal;}
	}
	public BaseSkill CastingSkill{
		get{return m_CastingSkill;}
	}
		
	public UnitAttributeComponent AttributeComp{
		get{return m_AttributeComp;}
	}

	public UnitHealthComponent HealthComp{
		get{return m_HealthComp;}
	}

	public UnitSkillComponent SkillComp{
		get{return m_SkillComp;}
	}

	public SteeringComponent SteeringComp{
		get{return m_SteeringComp;}
	}

	public PathingComponent PathingComp{
		get{return m_PathingComp;}
	}

	///---------------------------------------------------------------------------//

	//销毁自己
	public void Destroy(){

		// The shared AOE display is hidden only when this unit owns it, so a unit being destroyed
		// leaves another unit's displayed area alone.
		if(AoeAreaDisplayManager.GetInstance().SkillOwner == this) {
			AoeAreaDisplayManager.GetInstance().Hide();
		}

		// Each of the eleven components added in Init is destroyed here, so Init must have run
		// before this is called.
		m_BuffComp.Destroy();
		m_AiComp.Destroy();
		m_HealthComp.Destroy();
		m_AnimationComp.Destroy();
		m_AttributeComp.Destroy();
		m_SkillComp.Destroy();
		m_StateComp.Destroy();
		m_ShaderComp.Destroy();
		m_Statistilcal.Destroy();
		m_PathingComp.Destroy();
		m_SteeringComp.Destroy();

		m_Transform = null;
		m_Shadow = null;

		if(m_LifeBar != null){
			m_LifeBar.Destroy();
			m_LifeBar = null;
		}

		// Object.Destroy on a component removes only this Unit script, not its GameObject.
		Destroy(this);
	}

	public void Awake(){
		// Update stays off until Born sets enabled, so the life countdown cannot start before the
		// unit is born.
		enabled = false;
	}

	//初始化
	public void Init(Transform display,UnitConfig config,UnitSideType side,UnitType type,UnitPropData owner,Color defaultColor,byte stance,RoleCardInfo CardInfo = null) {
	
		m_Stance = stance;
		m_Type = type;
		m_ParentData = owner;

		//唯一ID就是GameObject实例ID
		m_Uid = gameObject.GetInstanceID();

		//模型挂点
		m_Transform = transform;
		// The anchors come from the display model's hierarchy; GetAnchorByName searches them by
		// name.
		m_Anchors = AssistTool.FindModelAnchors(display.transform);

		//属性
		m_AttributeComp = gameObject.AddComponent<UnitAttributeComponent>();
		//buff
		m_BuffComp = gameObject.AddComponent<UnitBuffComponent>();
		//ai
		m_AiComp = gameObject.AddComponent<UnitAiComponent>();
		//状态
		m_StateComp = gameObject.AddComponent<UnitStateComponent>();
		//动画
		m_AnimationComp = gameObject.AddComponent<UnitAnimationComponent>();
		//健康
		m_HealthComp = gameObject.AddComponent<UnitHealthComponent>();
		//技能
		m_SkillComp = gameObject.AddComponent<UnitSkillComponent>();
		//Shader
		m_ShaderComp = gameObject.AddComponent<UnitShaderComponent>();
		//统计
		m_Statistilcal = gameObject.AddComponent<UnitStatisticalComponent>();
		//追踪
		m_SteeringComp = gameObject.AddComponent<SteeringComponent>();
		//寻路
		m_PathingComp = gameObject.AddComponent<PathingComponent>();
	
		//属性初始化
		m_AttributeComp.Init(this,config,side,CardInfo);
		// Attributes are initialised before SetOrientation at the end, which reads Prop.InitSide.
		m_ShaderComp.Init(this,defaultColor);

		//模型
		m_DefaultModel = m_Transform.FindChild("model");
		m_CurModel = m_DefaultModel;

		//附加触发技能
		m_AttachSkillTriggers = new List<AttachSkillTrigger>();

		SetOrientation();
	}

	//出生显示数据
	public void Born(bool triggerBornSkill = true){

		//请列表
		List<Unit> target = new List<Unit>();
		target.Add(this);
		//属性附加命令
		foreach (BaseCommand cmd in AttributeComp.Prop.AttachCommandList) {
			// Only commands whose ExcuteTime equals 2 run at birth, with this unit as the only
			// target.
			if(cmd.OPerationData.ExcuteTime == 2)
				cmd.ExcuteCMD(AttributeComp.Prop,target);
		}
		//特效附加命令
		foreach (BaseCommand cmd in AttributeComp.Prop.OnceCommandList) {
			if(cmd.OPerationData.ExcuteTime == 2)
				cmd.ExcuteCMD(AttributeComp.Prop,target);
		}
		
		m_AttributeComp.Born();
		m_StateComp.Born();
		m_SkillComp.Born();
		m_AiComp.Born();
		m_Statistilcal.Born();

		ShowShadow();
		// Idle is set before enabled turns Update on, so the unit starts counting its life time
		// from the idle state.
		m_StateComp.ChangeState(UnitStateType.Idle);
		enabled = true;

		//出生技能
		if(triggerBornSkill){
			// Callers can pass false to skip passives of the WhenBorn trigger type.
			m_SkillComp.CheckPassiveTriggerSkill(EnumLibrary.SkillTriggerType.WhenBorn);
		}

		if(m_LifeBar != null){
			m_LifeBar.Refresh();
		}
	}

	//设置朝向
	public void SetOrientation() {
		// Left-side units face 90 degrees and every other side faces -90.
		if(m_AttributeComp.Prop.InitSide == UnitSideType.Left) {
			m_SteeringComp.FaceTo(90f);
		} else {
			m_SteeringComp.FaceTo(-90f);
		}
	}

	//显示阴影
	void ShowShadow(){
		// A shadow left under a pooled transform is reused and reactivated; otherwise one loads
		// asynchronously, so m_Shadow stays unset until the callback runs.
		Transform shadow  = m_Transform.Find("shadow(Clone)");
		if(shadow == null){
			ResManager.GetInstance().ReqModel("shadow",delegate(GameObject go) {
				//obj
				m_Shadow = ((GameObject)Instantiate(go)).transform;
				m_Shadow.parent = m_Transform;
				m_Shadow.localPosition = Vector3.zero;
				//scale
				m_Shadow.localScale = new Vector3(GetRadius()*0.3f,0.1f,GetRadius()*0.3f);
			});
		}else{
			m_Shadow = shadow;
			if(!m_Shadow.gameObject.activeSelf) {
				m_Shadow.gameObject.SetActive(true);
			}
		}
	}
	//显示aoe区域
	public void ShowAoeArea() {
		//选择特效
		EffectManager.GetInstance().ShowGeneralEffect(this,EffectManager.EFFECT_SELECTED);
		//显示aoe区域
		AoeAreaDisplayManager.GetInstance().Show(this,m_SkillComp.GetActiveSkill());
	}
	//隐藏aoe区域
	public void HideAoeArea() {
		AoeAreaDisplayManager.GetInstance().Hide();
	}
	///----------------------------------------状态流转-------------------------------------------///
	//动画开始
	public void OnAnimationStart(AnimationEnum animation){
		m_StateComp.AnimationStart(animation);
	}

	//动画结束
	public void OnAnimationEnd(AnimationEnum animation){

	}

	//动画列表结束
	public void OnAnimationListEnd(){
		// The skill is finished first because OnSkillEnd may kill the unit; the state component
		// only hears that the action list ended when the life state is not Dead, and EdgeDead
		// still passes.
		OnSkillEnd();
		if(m_StateComp.LifeState != UnitLifeState.Dead){
			m_StateComp.ActionListEnd();
		}
	}
	
	//技能开始
	public void OnSkillStart(BaseSkill skill){
		
		m_CastingSkill = skill;
		m_CurSkillName = m_CastingSkill.Config.name;
		// Skill types outside the listed ones change the status but leave the state component
		// unchanged.
		m_SkillStatus = SkillStatus.GuideSkill;
		
		if(skill.Config.type == EnumLibrary.SkillType.SKILL_NORMAL_ATTACK){
			m_StateComp.ChangeState(UnitStateType.NormalAttack,new object[]{
				skill
			});
		}else if(skill.Config.type == EnumLibrary.SkillType.SKILL_NORMAL || skill.Config.type == EnumLibrary.SkillType.SKILL_ADDITIONAL || skill.Config.type == EnumLibrary.SkillType.SKILL_GENIUS){
			m_StateComp.ChangeState(UnitStateType.NormalSkill,new object[]{
				skill
			});
		}
	}
	
	//技能释放
	public void OnSkillCast() {
		m_SkillStatus = SkillStatus.CastSkill;
		// The cooldown restarts when the skill is cast, not when it starts.
		m_CastingSkill.CurCD = 0;
	}
	
	//技能结束
	public void OnSkillEnd() {
		// This does nothing when no skill is casting. The checks run in order and the first match
		// ends the unit: with m_NorAttackCount 3, the third counted normal attack calls DeadCheck
		// with no killer.
		if(m_CastingSkill != null) {
			m_CastingSkill.Finish();
			// IsLastSkill is read before the reference is cleared below.
			bool lastSkill = m_CastingSkill.IsLastSkill;
			m_CastingSkill = null;
			m_SkillStatus = SkillStatus.Normal;
			//检测普通攻击次数
			if(m_NorAttackCount != 0 &&m_Statistilcal.NorAtkCount >= m_NorAttackCount) {
				DeadCheck();
				return;
			}
			//检测技能触发次数
			if(m_SkillTriggerCount != 0 && m_Statistilcal.SkillTriggerCount >= m_SkillTriggerCount) {
				DeadCheck();
				return;
			}
			//是否攻击一次就死
			if(m_IsOnceSkill) {
				DeadCheck();
				return;
			}
			//检测最后一个技能
			if(lastSkill){
				// Passing m_Killer keeps the earlier killer, because DeadCheck overwrites m_Killer
				// with its argument.
				DeadCheck(m_Killer);
			}
		}
	}
	
	//技能打断
	public void BreakSkill(){
		// Unlike BreakAction, this also returns the unit to the Idle state.
		if(m_CastingSkill != null){
			//退出攻击回合表示
			m_SkillComp.ExitAttackRound();
			//技能中断
			m_CastingSkill.Break();
			//清除标记
			m_CastingSkill = null;
			m_SkillStatus = SkillStatus.Normal;
			//转换状态
			m_StateComp.ChangeState(UnitStateType.Idle);
		}
	}
	
	//打断动作
	public void BreakAction() {
		// The same break as BreakSkill but with the current state left as it is, for callers that
		// set the state themselves.
		if(m_CastingSkill != null){
			//退出攻击回合表示
			m_SkillComp.ExitAttackRound();
			//技能中断
			m_CastingSkill.Break();
			//清除标记
			m_CastingSkill = null;
			m_SkillStatus = SkillStatus.Normal;
		}
	}

	//死亡监测
	public void DeadCheck(UnitPropData attacker = null){

		HideLifeBar();
		HideAoeArea();

		// The default null replaces any earlier killer, so Dead gives no kill credit.
		m_Killer = attacker;
		//清除buff
		m_BuffComp.RemoveAllBuff();
		//状态暂停
		m_SkillComp.Pause();
		m_StateComp.Pause();
		//隐藏阴影
		m_Shadow.gameObject.SetActive(false);

		//死亡状态
		switch(m_Type){
		case UnitType.Hero:
		case UnitType.Monster:
			// Units in either airborne state play the air death instead of the ground one.
			if(m_StateComp.CurState.State == UnitStateType.FuKongBeHit || m_StateComp.CurState.State == UnitStateType.FuKong){
				m_StateComp.ChangeState(UnitStateType.AirDead);
			}else{
				m_StateComp.ChangeState(UnitStateType.Dead);
			}

			//判断是否要触发濒死技能
			if(m_SkillComp.HaveReviveSkill() || m_SkillComp.HaveLastSkill()){
				Debuger.LogWarning(string.Format("{0} EdgeDead",name));
				m_StateComp.LifeState = UnitLifeState.EdgeDead;
			}else{
				m_StateComp.LifeState = UnitLifeState.Dead;

				if(m_AttributeComp.Prop.InitSide == UnitSideType.Right){
					BattleUIManager.Instance.ShowKO(transform.position);
				}

				//判断是否是最后一个单位
				BattleApp.Instance.IsLastOne(this);
			}

			//延迟一点点时间触发濒死
			NormlTimerEvent edgeDeadTimer = new NormlTimerEvent();
			edgeDeadTimer.CallbackEvent = CheckEdgeDeadTrigger;
			// Both the edge-dead and the dead branch reach CheckEdgeDeadTrigger after two seconds,
			// which then calls Dead.
			BattleApp.Instance.TimerMgr.AddTimer(2f,edgeDeadTimer,TimerType.Once);
		break;
		case UnitType.Call:
		// Summons and clones never become EdgeDead and are hidden at once, with no timer.
		case UnitType.Clone:
			//召唤物死了不检测濒死技能
			EffectManager.GetInstance().ShowGeneralEffect(EffectManager.EFFECT_CLONE_SHOW_HIDE,GetPosition(),Vector3.zero);
			m_StateComp.LifeState = UnitLifeState.Dead;
			Hide();
		break;
		}
	}

	//检测濒死技能
	public void CheckEdgeDeadTrigger(){
		Debuger.LogWarning(string.Format("{0} 检测濒死触发技能",name));
		// An edge-dead unit fires its WhenEdgeDead passives; if one of them starts a skill,
		// aAttackStatus leaves Normal and Dead is not called here.
		if(m_StateComp.LifeState == UnitLifeState.EdgeDead){

			m_SkillComp.CheckPassiveTriggerSkill(EnumLibrary.SkillTriggerType.WhenEdgeDead);
			if(aAttackStatus == SkillStatus.Normal){
				Dead();
			}

		}else{
			Dead();
		}
	}
	
	//死亡
	public void Dead() {
		Debuger.LogWarning("Dead:" + name);
		// An edge-dead unit is made Dead here and reported to IsLastOne, the step DeadCheck
		// skipped for it.
		if(m_StateComp.LifeState == UnitLifeState.EdgeDead){
			m_StateComp.LifeState = UnitLifeState.Dead;
			BattleApp.Instance.IsLastOne(this);
		}

		if(m_Killer != null && m_Killer.Type == UnitType.Hero){
			BattleUIManager.Instance.ShowTipsWhenTargetDead(m_Killer);
		}

		//击杀技能
		if(m_Killer != null && m_Killer.Owner != null){
			m_Killer.Owner.SkillComp.CheckPassiveTriggerSkill(EnumLibrary.SkillTriggerType.WhenKillSomeOne);
		}

		if(m_Killer != null) m_Statistilcal.Dead(m_Killer);

		if(m_AttributeComp.Prop.InitSide == UnitSideType.Left) {
			//创建提示信息
			BattleUIManager.Instance.ShowTipsWhenDead(m_AttributeComp.Prop);
			//设置头像死亡
			BattleUIManager.Instance.ShowAvatarDeathEffect(m_Uid);
		}
		m_ShaderComp.ChangeShader(ShaderManager.FADE_SHADER);

		// Hide is passed as the callback, so the unit returns to the pool after the alpha fade to
		// zero.
		m_ShaderComp.ChangeAlpha(0,0.5f,Hide);
	}
	//复活
	public void Revive(float hp){
		//更新血量
		m_AttributeComp.ChangeHpImmediate(hp);
		ShowLifeBar(true);
		if(m_LifeBar != null){
			m_LifeBar.Refresh();
		}
		//状态
		m_StateComp.LifeState = UnitLifeState.Living;
		//继续
		m_SkillComp.Resume();
		m_SteeringComp.Resume();
		m_StateComp.Resume();
		
		//显示阴影
		m_Shadow.gameObject.SetActive(true);
	}

	//隐藏自己
	public void Hide(){
		// Returns the transform to the pool and removes the unit from UnitManager.
		PoolTool.Despawn(m_Transform);
		UnitManager.GetInstance().Remove(this);
	}
	
	//暂停
	public void Pause() {
		// The flag makes repeated calls no-ops, so every component is paused once; Resume undoes
		// exactly the same set.
		if(!m_IsPause){
			Debuger.Log(name + " 暂停");
			m_IsPause = true;
			m_AnimationComp.Pause();
			m_SkillComp.Pause();
			m_AiComp.Pause();
			m_SteeringComp.Pause();
			m_StateComp.Pause();
			m_BuffComp.Pause();
			
			if(m_LifeBar != null){
				m_LifeBar.Pause();
			}

			// The count is read once, so the trigger list must not change while the loop runs.
			int maxCount = m_AttachSkillTriggers.Count;
			for(int i = 0;i < maxCount;i++) {
				m_AttachSkillTriggers[i].Pause();
			}
			
			EffectManager.GetInstance().Pause(m_Uid);

		}
	}

	//继续
	public void Resume() {
		// Only a paused unit resumes, which keeps the calls to each component paired with Pause.
		if(m_IsPause){
			Debuger.Log(name + " 继续");
			m_IsPause = false;

			m_AnimationComp.Resume();
			m_SkillComp.Resume();
			m_AiComp.Resume();
			m_SteeringComp.Resume();
			m_StateComp.Resume();
			m_BuffComp.Resume();
		
			if(m_LifeBar != null){
				m_LifeBar.Resume();
			}

			int maxCount = m_AttachSkillTriggers.Count;
			for(int i = 0;i < maxCount;i++) {
				m_AttachSkillTriggers[i].Resume();
			}
	
			EffectManager.GetInstance().Resume(m_Uid);
	
		}
	}

	///-------------------------------------生命周期--------------------------------------------///
	protected void Update(){
		
		if(m_IsPause) return;

		//存活时间
		if(m_LifeTime != 0){
			m_LifeTime -= Time.deltaTime;
			// With m_LifeTime 1.5 and deltaTime 0.5, the third frame reaches 0; clamping to
			// exactly zero makes the outer check false, so DeadCheck runs only once.
			if(m_LifeTime <= 0){
				m_LifeTime = 0;
				DeadCheck();
			}
		}
	}

	#region 辅助方法
	//有关位置方向相关的方法
	public Vector3 GetDirection(){
		return m_Transform.forward;
	}

	//获取模型位置
	public Vector3 GetPosition(float x,float y,float z) {
		// The offset is added in world space and ignores the unit's rotation.
		return new Vector3(m_Transform.position.x + x,m_Transform.position.y + y,m_Transform.position.z + z);
	}

	public Vector3 GetModelPosition(){
		if(m_CurModel != null){
			return m_CurModel.position;
		}
		return GetPosition();
	}

	public Vector3 GetPosition(){
		return m_Transform.position;
	}
	
	/// <summary>
	/// The XZ ground plane, with height dropped.
	/// </summary>
	public Vector2 Get2DPosition() {
		return new Vector2(m_Transform.position.x,m_Transform.position.z);
	}

	public float GetRadius(){
		return m_AttributeComp.Prop.Config.resRadius;
	}

	public float GetHeight(){
		return m_AttributeComp.Prop.Config.resHeight;
	}

	public Transform GetAnchorByID(int id){
		return GetAnchorByName(SwitchUtil.AnchorID2String(id));

	}

	/// <summary>
	/// Falls back to the unit's root transform when no anchor has the name; m_Anchors is filled by
	/// Init.
	/// </summary>
	public Transform GetAnchorByName(string name){

		Transform anchorTrans = m_Transform;

		foreach (KeyValuePair<string, Transform> kv in m_Anchors) {
			if(kv.Key == name){
				anchorTrans = kv.Value;
				break;
			}
		}
		
		return anchorTrans;
	}
	#endregion

	#region Debug 方法
	//绘制debug图标
	public void OnDrawGizmos(){
		if(BattleApp.Instance.ShowDebug){
			if(m_AttributeComp.Prop.InitSide == UnitSideType.Left) {
				Gizmos.color = Color.green;
			}else{
				Gizmos.color = Color.red;
			}
			// The wire sphere uses the configured radius, green for the left side and red
			// otherwise.
			Gizmos.DrawWireSphere(m_Transform.position,GetRadius());
		}
	}

	#endregion

	#region 特殊函数

	//等待战斗开始
	public void WaitBattleStart() {
		//停止动作
		m_SkillComp.Pause();
		// Only skills, steering and AI stop here, so animation and state keep running; StartBattle
		// resumes the same three.
		m_SteeringComp.Pause();
		m_AiComp.Pause();
	}
	//开始战斗
	public void StartBattle() {
		m_SkillComp.Resume();
		m_SteeringComp.Resume();
		m_AiComp.Resume();
	}
	//寻找一个目标点并向其移动,移动完毕后停止
	public void GoToWinPos(Vector3 pos) {
		//停止技能
		m_SkillComp.Pause();
		//移动
		m_SteeringComp.Move(pos,null);
	}
	//隐藏血条
	public void HideLifeBar() {
		if(m_LifeBar != null){
			m_LifeBar.Hide();
		}
	}
	//显示血条
	public void ShowLifeBar(bool forece) {
		if(m_LifeBar != null){
			m_LifeBar.Show(forece);
		}
	}
	//显示胜利
	public void ShowWin() {
		// Only left-side units play the victory state.
		if(m_AttributeComp.Prop.InitSide == UnitSideType.Left) {
			m_StateComp.ChangeState(UnitStateType.Victory);
		}
	}

	//改变模型
	public void ChangeModel(string modelName){
		EffectManager.GetInstance().ShowGeneralEffect(EffectManager.EFFECT_CLONE_SHOW_HIDE,GetPosition(),Vector3.zero);
		//加载
		PoolTool.Spawn(modelName,m_Transform,ResType.Model,delegate(Transform tran) {
			//隐藏默认模型
			m_DefaultModel.gameObject.SetActive(false);
			m_CurModel = tran;
			m_CurModel.localPosition = Vector3.zero;
			m_CurModel.localRotation = Quaternion.identity;
			m_CurModel.localScale = Vector3.one;
			//修改animation组件
			m_AnimationComp.ChangeAnimation(m_CurModel.GetComponentInChildren<Animation>());
		});
	}
	//还原模型
	public void RecoverDefaultModel(){
		EffectManager.GetInstance().ShowGeneralEffect(EffectManager.EFFECT_CLONE_SHOW_HIDE,GetPosition(),Vector3.zero);
		m_DefaultModel.gameObject.SetActive(true);
		//还原动画
		m_AnimationComp.RecoverDefaultAnimation();
		
		// Whatever m_CurModel references is returned to the pool.
		PoolTool.Despawn(m_CurModel);
	}
	#endregion
}
