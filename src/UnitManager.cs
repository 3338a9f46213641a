/*
 * Keeps the single registry of battle units and the per-UID property data they use, and builds,
 * queries and drives those units as a group. CreateUnit asks PoolTool for a pooled model and does
 * all setup in the spawn callback: it attaches a Unit, initialises it, gives it a life bar unless
 * invincible, registers it with Add and then runs the caller's onUnitLoaded. Clones and summons
 * reuse CreateUnit and stack their own setup in front of the caller's callback. Init builds both
 * sides from Leader's card and enemy lists and then calls Born. Born only reaches units whose
 * spawn callbacks have already added them to m_Units.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UnitManager
{
	
	/// <summary>
	/// Runs after a spawned unit has been initialised and registered, so a handler can already find
	/// the unit through the manager's queries.
	/// </summary>
	public delegate void OnUnitLoaded(Unit unit);

	/// <summary>
	/// Lazily created by GetInstance and reset to null by Destroy, so the next GetInstance after a
	/// Destroy builds a fresh, empty manager.
	/// </summary>
	public static UnitManager m_Instance;

	private List<Unit> m_Units;

	/// <summary>
	/// Keyed by unit UID; RegisterData fills it and GetData reads it.
	/// </summary>
	private Dictionary<int, UnitPropData> m_UnitPropDatas;

	private UnitManager()
	{
		m_Units = new List<Unit>();
		m_UnitPropDatas = new Dictionary<int, UnitPropData>();
	}

	/// <summary>
	/// Returns a copy, so callers can add to or remove from the result without changing the
	/// registry.
	/// </summary>
	public List<Unit> GetAllUnit()
	{
		List<Unit> list = new List<Unit>();
		list.AddRange(m_Units);
		return list;
	}

	public static UnitManager GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new UnitManager();
		}
		return m_Instance;
	}

	public int GetUnitCount()
	{
		return m_Units.Count;
	}

	public void CreateUnit(RoleCardInfo CardInfo, UnitConfig config, UnitSideType side, UnitType type, UnitPropData owner, Color defaultColor, byte stance = 0, bool isInvincible = false, OnUnitLoaded onUnitLoaded = null)
	{
		// All setup happens in the spawn callback, so the unit is only registered and handed to
		// onUnitLoaded once its model exists.
		PoolTool.Spawn(config.resName, null, ResType.Model, delegate(Transform tran)
		{
			Renderer unitRenderer = tran.GetComponentInChildren<Renderer>();
			// Monsters swap in a texture whose name is the resource name with "2" added, and keep
			// the model's texture if none is found.
			if (type == UnitType.Monster)
			{
				UnityEngine.Texture texture = ResManager.GetInstance().ReqBattleTexture(config.resName + "2");
				if (texture != null)
				{
					unitRenderer.material.mainTexture = texture;
				}
			}
			// Adding the GameObject's instance ID keeps names distinct when several units share
			// one resource name.
			tran.name = config.resName + tran.gameObject.GetInstanceID().ToString();
			Unit unit = tran.gameObject.AddComponent<Unit>();
			unit.Init(tran, config, side, type, owner, defaultColor, stance, CardInfo);
			// An invincible unit cannot be targeted and gets no life bar.
			unit.StateComp.NotBeTarget = isInvincible;
			if (!isInvincible)
			{
				BattleUIManager.Instance.CreateLifeBar(unit);
			}
			Add(unit);
			if (onUnitLoaded != null)
			{
				onUnitLoaded(unit);
			}
		});
	}

	/// <summary>
	/// The clone copies the owner's card, config and side and is tinted blue. Its own setup runs
	/// before the caller's callback.
	/// </summary>
	public void CreateCloneOfUnit(UnitPropData ownerData, float lifeTime, float inheritPercent, float inheritHp, float extraHurt, bool isInvincible, OnUnitLoaded onUnitLoaded)
	{
		CreateUnit(ownerData.CardInfo, ownerData.Config, ownerData.Side, UnitType.Clone, ownerData, new Color(0f, 0f, 1f), 0, isInvincible, delegate(Unit unit)
		{
			unit.ExtraHurt = extraHurt;
			unit.LifeTime = lifeTime;
			unit.InheritPercent = inheritPercent;
			unit.ExtraHurt = extraHurt;
			if (inheritHp > 0f)
			{
				// inheritHp is a fraction of the owner's effective max HP: with HP_MAX 1000 and
				// inheritHp 0.5, the clone gets a base HP_MAX of 500 and starts at 500 HP. At 0 or
				// below the clone keeps the HP from its config.
				float inheritedHp = ownerData.GetRealProp(UnitPropType.HP_MAX) * inheritHp;
				unit.AttributeComp.Prop.SetBaseProp(UnitPropType.HP_MAX, inheritedHp);
				unit.AttributeComp.SetCurHp(inheritedHp);
			}
			// Clones are born on their own here; Born() only reaches units that are already in the
			// list when it runs.
			unit.Born(true);
			if (onUnitLoaded != null)
			{
				onUnitLoaded(unit);
			}
		});
	}

	public void CreateCallOfUnit(UnitPropData ownerData, int skillLv, int unitId, float lifeTime, bool isInvincible, UnityEngine.Color color, OnUnitLoaded onUnitLoaded)
	{
		// The summoned card takes the owner's current level, and UnLockSkill is given the owner's
		// card before the unit is built.
		RoleCardInfo cardById = Leader.Instance.GetCardById(unitId, ownerData.CardInfo.CurLevel, 1, 1, string.Empty);
		cardById.UnLockSkill(ownerData.CardInfo);
		CreateUnit(cardById, UnitConfig.dic[unitId], ownerData.Side, UnitType.Call, ownerData, color, 0, isInvincible, delegate(Unit unit)
		{
			unit.LifeTime = lifeTime;
			if (onUnitLoaded != null)
			{
				onUnitLoaded(unit);
			}
		});
	}

	public List<Unit> GetRightUnitsByLifeState(UnitLifeState state)
	{
		List<Unit> list = new List<Unit>();
		int count = m_Units.Count;
		for (int i = 0; i < count; i++)
		{
			if (m_Units[i].AttributeComp.Prop.Side == UnitSideType.Right && m_Units[i].StateComp.LifeState == state)
			{
				list.Add(m_Units[i]);
			}
		}
		return list;
	}

	public List<Unit> GetLeftUnitsByLifeState(UnitLifeState state)
	{
		List<Unit> list = new List<Unit>();
		int count = m_Units.Count;
		for (int i = 0; i < count; i++)
		{
			if (m_Units[i].AttributeComp.Prop.Side == UnitSideType.Left && m_Units[i].StateComp.LifeState == state)
			{
				list.Add(m_Units[i]);
			}
		}
		return list;
	}

	/// <summary>
	/// Picks monsters by their starting side, so a monster that has since changed side still counts
	/// as an initial right-side monster.
	/// </summary>
	public List<Unit> GetInitRightMonstersByLifeState(UnitLifeState state)
	{
		List<Unit> list = new List<Unit>();
		int count = m_Units.Count;
		for (int i = 0; i < count; i++)
		{
			if (m_Units[i].Type == UnitType.Monster && m_Units[i].AttributeComp.Prop.InitSide == UnitSideType.Right && m_Units[i].StateComp.LifeState == state)
			{
				list.Add(m_Units[i]);
			}
		}
		return list;
	}

	/// <summary>
	/// Selects on type and life state alone and does not look at side.
	/// </summary>
	public List<Unit> GetInitLeftHerosByLifeState(UnitLifeState state)
	{
		List<Unit> list = new List<Unit>();
		int count = m_Units.Count;
		for (int i = 0; i < count; i++)
		{
			if (m_Units[i].Type == UnitType.Hero && m_Units[i].StateComp.LifeState == state)
			{
				list.Add(m_Units[i]);
			}
		}
		return list;
	}

	public List<Unit> GetInitLeftHeros()
	{
		List<Unit> list = new List<Unit>();
		int count = m_Units.Count;
		for (int i = 0; i < count; i++)
		{
			if (m_Units[i].Type == UnitType.Hero)
			{
				list.Add(m_Units[i]);
			}
		}
		return list;
	}

	public List<Unit> GetInitRightMonsters()
	{
		List<Unit> list = new List<Unit>();
		int count = m_Units.Count;
		for (int i = 0; i < count; i++)
		{
			if (m_Units[i].Type == UnitType.Monster && m_Units[i].AttributeComp.Prop.InitSide == UnitSideType.Right)
			{
				list.Add(m_Units[i]);
			}
		}
		return list;
	}

	public List<Unit> GetLeftOthers()
	{
		List<Unit> list = new List<Unit>();
		int count = m_Units.Count;
		for (int i = 0; i < count; i++)
		{
			// Returns only clones and summons, the unit types made by CreateCloneOfUnit and
			// CreateCallOfUnit.
			if (m_Units[i].Type == UnitType.Clone || m_Units[i].Type == UnitType.Call)
			{
				if (m_Units[i].AttributeComp.Prop.Side == UnitSideType.Left)
				{
					list.Add(m_Units[i]);
				}
			}
		}
		return list;
	}

	public List<Unit> GetRightOthers()
	{
		List<Unit> list = new List<Unit>();
		int count = m_Units.Count;
		for (int i = 0; i < count; i++)
		{
			if (m_Units[i].Type == UnitType.Clone || m_Units[i].Type == UnitType.Call)
			{
				if (m_Units[i].AttributeComp.Prop.Side == UnitSideType.Right)
				{
					list.Add(m_Units[i]);
				}
			}
		}
		return list;
	}

	public void Add(Unit unit)
	{
		// A unit that spawns while an active skill is being cast goes onto the camera's sub layer.
		if (BattleApp.Instance.aActiveSkillState == BattleApp.ActiveSkillState.CastActiveSkill)
		{
			BattleCameraManager.GetInstance().Change2SubLayer(unit.transform);
		}
		m_Units.Add(unit);
	}

	/// <summary>
	/// The unit is taken out of the list before the "dead" event goes out, so listeners that query
	/// the manager no longer see it. It is destroyed after dispatch.
	/// </summary>
	public void Remove(Unit unit)
	{
		m_Units.Remove(unit);
		UnitEvent unitEvent = new UnitEvent("dead");
		unitEvent.TriggerUid = unit.AttributeComp.Prop.Uid;
		LEventManager.GetInstance().DispatchEvent(unitEvent);
		unit.Destroy();
	}

	/// <summary>
	/// Returns living units of the side opposite to side. Only STATE_HURT_AVRAGE is handled; any
	/// other buff state returns an empty list.
	/// </summary>
	public List<Unit> GetReverseUnitByBuffState(UnitSideType side, EnumLibrary.BuffStateType buffState)
	{
		List<Unit> list = new List<Unit>();
		List<Unit> foes;
		if (side == UnitSideType.Left)
		{
			foes = GetRightUnitsByLifeState(UnitLifeState.Living);
		}
		else
		{
			foes = GetLeftUnitsByLifeState(UnitLifeState.Living);
		}
		if (buffState == EnumLibrary.BuffStateType.STATE_HURT_AVRAGE)
		{
			foreach (Unit item in foes)
			{
				if (item.BuffComp.IsHurtAvrage())
				{
					list.Add(item);
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Linear scan that returns the first unit with a matching UID, or null if there is none.
	/// </summary>
	public Unit GetUnitByUID(int uid)
	{
		int count = m_Units.Count;
		for (int i = 0; i < count; i++)
		{
			if (m_Units[i].UID == uid)
			{
				return m_Units[i];
			}
		}
		return null;
	}

	public List<Unit> GetUnitById(int id)
	{
		List<Unit> list = new List<Unit>();
		foreach (Unit unit in m_Units)
		{
			if (unit.AttributeComp.Prop.Config.id == id)
			{
				list.Add(unit);
			}
		}
		return list;
	}

	/// <summary>
	/// A duplicate UID keeps its first entry: later calls return the existing data and ignore the
	/// new arguments.
	/// </summary>
	public UnitPropData RegisterData(Unit unit, UnitConfig config, UnitSideType side, RoleCardInfo CardInfo)
	{
		if (!m_UnitPropDatas.ContainsKey(unit.UID))
		{
			m_UnitPropDatas.Add(unit.UID, new UnitPropData(unit, config, side, CardInfo));
		}
		return m_UnitPropDatas[unit.UID];
	}

	/// <summary>
	/// Logs an error and returns null for an unknown UID, so callers must handle null.
	/// </summary>
	public UnitPropData GetData(int uid)
	{
		if (m_UnitPropDatas.ContainsKey(uid))
		{
			return m_UnitPropDatas[uid];
		}
		Debug.LogError("找不到数据：" + uid);
		return null;
	}

	public Dictionary<int, UnitPropData> GetAllData()
	{
		return m_UnitPropDatas;
	}

	public void Init()
	{
		InitLeftSideUnit();
		InitRightSideUnit();
		Born();
	}

	/// <summary>
	/// Every unit is born before any WhenBorn passive is checked, so those passives see all units
	/// already born.
	/// </summary>
	public void Born()
	{
		int count = m_Units.Count;
		for (int i = 0; i < count; i++)
		{
			m_Units[i].Born(false);
		}
		for (int j = 0; j < count; j++)
		{
			m_Units[j].SkillComp.CheckPassiveTriggerSkill(EnumLibrary.SkillTriggerType.WhenBorn);
		}
	}

	private void InitLeftSideUnit()
	{
		System.Collections.ArrayList cardList = Leader.Instance.CardList;
		foreach(RoleCardInfo item in cardList)
		{
			CreateUnit(item, UnitConfig.dic[item.CardId], UnitSideType.Left, UnitType.Hero, null, new Color(0f, 0f, 0f), item.Position, false, delegate(Unit unit)
			{
				// Units are placed at the battle position point that matches their card's
				// Position, which must be a valid index into PositionPoints.
				unit.transform.position = BattleApp.Instance.PositionPoints[item.Position].transform.position;
				unit.WaitBattleStart();
			});
		}
	}

	private void InitRightSideUnit()
	{
		System.Collections.ArrayList enemyList = Leader.Instance.EnemyList;
		foreach (RoleCardInfo item in enemyList)
		{
			CreateUnit(item, UnitConfig.dic[item.CardId], UnitSideType.Right, UnitType.Monster, null, new Color(0f, 0f, 0f), item.Position, false, delegate(Unit unit)
			{
				unit.transform.position = BattleApp.Instance.PositionPoints[item.Position].transform.position;
				unit.WaitBattleStart();
			});
		}
	}

	/// <summary>
	/// True when the unit's starting side has no units left in the Living or EdgeDead state. The
	/// left side is checked with the hero list and the right side with initial right-side monsters.
	/// </summary>
	public bool IsLastUnits(Unit unit)
	{
		if (unit.AttributeComp.Prop.InitSide == UnitSideType.Left)
		{
			if (GetInitLeftHerosByLifeState(UnitLifeState.Living).Count == 0 && GetInitLeftHerosByLifeState(UnitLifeState.EdgeDead).Count == 0)
			{
				return true;
			}
		}
		else if (GetInitRightMonstersByLifeState(UnitLifeState.Living).Count == 0 && GetInitRightMonstersByLifeState(UnitLifeState.EdgeDead).Count == 0)
		{
			return true;
		}
		return false;
	}

	public void AllUnitSkillDisable()
	{
		foreach (Unit unit in m_Units)
		{
			unit.BreakSkill();
			unit.SkillComp.Stop();
		}
	}

	/// <summary>
	/// Works through separate copies of the clone and summon lists, so m_Units can change inside
	/// DeadCheck without disturbing these loops.
	/// </summary>
	public void ClearAllOhterUnits()
	{
		List<Unit> leftOthers = GetLeftOthers();
		while (leftOthers.Count > 0)
		{
			leftOthers[0].DeadCheck();
			leftOthers.Remove(leftOthers[0]);
		}
		List<Unit> rightOthers = GetRightOthers();
		while (rightOthers.Count > 0)
		{
			rightOthers[0].DeadCheck();
			rightOthers.Remove(rightOthers[0]);
		}
	}

	public void StartBattle()
	{
		foreach (Unit unit in m_Units)
		{
			unit.StartBattle();
		}
	}

	public void ClearAllUnitBuff()
	{
		foreach (Unit unit in m_Units)
		{
			unit.BuffComp.RemoveAllBuff();
		}
	}

	public void Pause()
	{
		foreach (Unit unit in m_Units)
		{
			unit.Pause();
		}
	}

	public void HideLifeBar()
	{
		foreach (Unit unit in m_Units)
		{
			unit.HideLifeBar();
		}
	}

	public void ShowLifeBar()
	{
		foreach (Unit unit in m_Units)
		{
			unit.ShowLifeBar(true);
		}
	}

	public void Resume()
	{
		foreach (Unit unit in m_Units)
		{
			unit.Resume();
		}
	}

	/// <summary>
	/// Clears the singleton first and then destroys every registered unit.
	/// </summary>
	public void Destroy()
	{
		m_Instance = null;
		foreach (Unit unit in m_Units)
		{
			unit.Destroy();
		}
		m_Units.Clear();
		m_Units = null;
	}
}
