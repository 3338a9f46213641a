/*
 * Battle helpers for target selection and scene lookup: the living units on a side (TargetType seen from a
 * unit), filters by distance, the preferred target by state / profession / normal priority, edge distance
 * between units (centre distance less the radii), and the named anchors / numbered position points under a
 * transform.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AssistTool
{
    /// <summary>
    /// The living units of the target type seen from the owner. For TargetType.Own the list is the owner alone and
    /// isRet is set: the caller returns it without further selection.
    /// </summary>
    public static List<Unit> GetUnitsByTargetType(TargetType Type, UnitPropData OwnerData, ref bool isRet)
    {
        List<Unit> Result = new List<Unit>();
        Unit Owner = OwnerData != null ? OwnerData.Owner : null;
        if (Type == TargetType.Own)
        {
            isRet = true;
            if (Owner != null)
            {
                Result.Add(Owner);
            }
            return Result;
        }
        isRet = false;
        foreach (Unit U in UnitManager.GetInstance().GetAllUnit())
        {
            if (U == null || U.StateComp.LifeState != UnitLifeState.Living)
            {
                continue;
            }
            bool SameSide = OwnerData != null && U.AttributeComp.Prop.Side == OwnerData.Side;
            switch (Type)
            {
                case TargetType.OppositeSide:
                    if (!SameSide)
                    {
                        Result.Add(U);
                    }
                    break;
                case TargetType.OwnSide:
                    if (SameSide)
                    {
                        Result.Add(U);
                    }
                    break;
                case TargetType.FriendSide:
                    if (SameSide && U != Owner)
                    {
                        Result.Add(U);
                    }
                    break;
                case TargetType.All:
                    Result.Add(U);
                    break;
            }
        }
        return Result;
    }

    /// <summary>
    /// The units of the selector's target type that can be targeted, before any distance or priority choice.
    /// </summary>
    public static List<Unit> GetAllUnitOnIndecisive(TargetSelectorConfig Config, UnitPropData OwnerData)
    {
        bool isRet = false;
        List<Unit> Result = GetUnitsByTargetType(Config.targetType, OwnerData, ref isRet);
        Result.RemoveAll(delegate(Unit U) { return U.StateComp.NotBeTarget && U != OwnerData.Owner; });
        return Result;
    }

    /// <summary>
    /// The units whose edge distance from the owner lies in [Min, Max] (no upper bound when Max is 0 or less).
    /// </summary>
    public static List<Unit> GetRolesByDistance(float Min, float Max, List<Unit> Targets, Unit Owner)
    {
        List<Unit> Result = new List<Unit>();
        foreach (Unit U in Targets)
        {
            if (InRange(Owner == null ? 0f : CalculateDistance(U, Owner), Min, Max))
            {
                Result.Add(U);
            }
        }
        return Result;
    }

    public static List<Unit> GetRolesByDistance(float Min, float Max, List<Unit> Targets, Vector2 Position)
    {
        List<Unit> Result = new List<Unit>();
        foreach (Unit U in Targets)
        {
            if (InRange(CalculateDistance(U, Position), Min, Max))
            {
                Result.Add(U);
            }
        }
        return Result;
    }

    /// <summary>
    /// The target chosen from the candidates: those in the preferred state, then of the preferred profession (each
    /// preference is dropped when nobody matches it), then by the normal priority measured from Position.
    /// </summary>
    public static Unit GetUnitByTargetPriority(Unit Owner, StateSelectPriority State, ProfessionSelectPriority Profession,
        NormalSelectPriority Normal, List<Unit> Targets, Vector2 Position)
    {
        if (Targets == null || Targets.Count == 0)
        {
            return null;
        }
        List<Unit> Candidates = new List<Unit>(Targets);
        if (State != StateSelectPriority.AnyState)
        {
            Candidates = Prefer(Candidates, delegate(Unit U) { return IsInState(U, State); });
        }
        if (Profession != ProfessionSelectPriority.AnyProfession)
        {
            Candidates = Prefer(Candidates, delegate(Unit U) { return Convert.ToInt32(U.AttributeComp.Prop.Config.profession) == (int)Profession; });
        }
        switch (Normal)
        {
            case NormalSelectPriority.Farthest:
                return Best(Candidates, delegate(Unit U) { return CalculateDistance(U, Position); });
            case NormalSelectPriority.HpValueLowest:
                return Best(Candidates, delegate(Unit U) { return -Hp(U); });
            case NormalSelectPriority.HpValueHighest:
                return Best(Candidates, delegate(Unit U) { return Hp(U); });
            case NormalSelectPriority.HpPercentLowest:
                return Best(Candidates, delegate(Unit U) { return -HpPercent(U); });
            case NormalSelectPriority.HpPercentHighest:
                return Best(Candidates, delegate(Unit U) { return HpPercent(U); });
            case NormalSelectPriority.DebuffMost:
                return Best(Candidates, delegate(Unit U) { return U.BuffComp.GetDebuffCount(); });
            case NormalSelectPriority.Random:
                return Candidates[UnityEngine.Random.Range(0, Candidates.Count)];
            case NormalSelectPriority.LastAttacker:
                if (Owner != null)
                {
                    int Attacker = Owner.StatistilcalComp.LastAttackerUid;
                    foreach (Unit U in Candidates)
                    {
                        if (U.UID == Attacker)
                        {
                            return U;
                        }
                    }
                }
                return Best(Candidates, delegate(Unit U) { return -CalculateDistance(U, Position); });
            default:
                return Best(Candidates, delegate(Unit U) { return -CalculateDistance(U, Position); });
        }
    }

    /// <summary>
    /// Edge distance on the ground plane: centre distance less both radii, never below 0.
    /// </summary>
    public static float CalculateDistance(Unit A, Unit B)
    {
        return Mathf.Max(0f, Vector2.Distance(A.Get2DPosition(), B.Get2DPosition()) - A.GetRadius() - B.GetRadius());
    }

    /// <summary>
    /// Edge distance from a ground point (x, z): centre distance less the unit's radius, never below 0.
    /// </summary>
    public static float CalculateDistance(Unit A, Vector2 Position)
    {
        return Mathf.Max(0f, Vector2.Distance(A.Get2DPosition(), Position) - A.GetRadius());
    }

    /// <summary>
    /// The transforms under Root named like a model anchor (ModelAnchorName), by name; the first found wins.
    /// </summary>
    public static Dictionary<string, Transform> FindModelAnchors(Transform Root)
    {
        Dictionary<string, Transform> Result = new Dictionary<string, Transform>();
        if (Root == null)
        {
            return Result;
        }
        HashSet<string> Names = new HashSet<string>(Enum.GetNames(typeof(ModelAnchorID)));
        Names.Remove(ModelAnchorID.NONE.ToString());
        CollectAnchors(Root, Names, Result);
        return Result;
    }

    /// <summary>
    /// The PositionPoint components under Root by position number: the object's name as a number, or as a
    /// PositionType name, else its order (from 1).
    /// </summary>
    public static Dictionary<int, PositionPoint> FindPositionPoints(Transform Root)
    {
        Dictionary<int, PositionPoint> Result = new Dictionary<int, PositionPoint>();
        if (Root == null)
        {
            return Result;
        }
        PositionPoint[] Points = Root.GetComponentsInChildren<PositionPoint>(true);
        for (int i = 0; i < Points.Length; i++)
        {
            string Name = Points[i].name;
            int Key;
            PositionType Type;
            if (!int.TryParse(Name, out Key))
            {
                Key = Enum.TryParse<PositionType>(Name, out Type) ? (int)Type : i + 1;
            }
            if (!Result.ContainsKey(Key))
            {
                Result.Add(Key, Points[i]);
            }
        }
        return Result;
    }

    private static void CollectAnchors(Transform Node, HashSet<string> Names, Dictionary<string, Transform> Result)
    {
        if (Names.Contains(Node.name) && !Result.ContainsKey(Node.name))
        {
            Result.Add(Node.name, Node);
        }
        for (int i = 0; i < Node.childCount; i++)
        {
            CollectAnchors(Node.GetChild(i), Names, Result);
        }
    }

    private static bool InRange(float Distance, float Min, float Max)
    {
        return Distance >= Min && (Max <= 0f || Distance <= Max);
    }

    private static bool IsInState(Unit U, StateSelectPriority State)
    {
        switch (State)
        {
            case StateSelectPriority.FuKong:
                UnitStateType S = U.StateComp.m_State;
                return S == UnitStateType.BeforeFuKong || S == UnitStateType.FuKong || S == UnitStateType.AfterFuKong || S == UnitStateType.FuKongBeHit;
            case StateSelectPriority.ActiveSkill:
                return U.CastingSkill is ActiveSkill;
            default:
                return true;
        }
    }

    private static float Hp(Unit U)
    {
        return U.AttributeComp.Prop.GetRealProp(UnitPropType.CUR_HP);
    }

    private static float HpPercent(Unit U)
    {
        float Max = U.AttributeComp.Prop.GetRealProp(UnitPropType.HP_MAX);
        return Max > 0f ? Hp(U) / Max : 0f;
    }

    private static List<Unit> Prefer(List<Unit> Candidates, Predicate<Unit> Match)
    {
        List<Unit> Matching = Candidates.FindAll(Match);
        return Matching.Count > 0 ? Matching : Candidates;
    }

    // The candidate with the highest score; the first one on ties.
    private static Unit Best(List<Unit> Candidates, Func<Unit, float> Score)
    {
        Unit Result = null;
        float BestScore = float.NegativeInfinity;
        foreach (Unit U in Candidates)
        {
            float Value = Score(U);
            if (Result == null || Value > BestScore)
            {
                Result = U;
                BestScore = Value;
            }
        }
        return Result;
    }
}
