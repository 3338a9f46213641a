/*
 * Moves a battle unit in two modes and tracks which pathing grid node it occupies. When walking,
 * Update advances along the forward axis at MOV_SPEED toward a point or unit until within reach,
 * then asks a registered callback whether to stop and go Idle. An external force takes over
 * instead: horizontal force pushes the transform inside the battle's moving limits, vertical force
 * lifts the child named model under gravity, and ground friction ends the push. FixedUpdate marks
 * the occupied node TempBlock while moving and Blocked otherwise, releasing it when airborne,
 * dodging, dead or out of bounds.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class SteeringComponent : MonoBehaviour
{
    public delegate bool ArrivedCallBack();
    /// <summary>
    /// Pause gates both update loops and node marking; m_CanMove only gates walking and new Move
    /// calls.
    /// </summary>
    public bool m_IsPause = false;
    public bool m_Movable = false;
    public bool m_CanMove = false;
    public float m_Rate = 0;
    public float m_AttackDistance = 0;

    PathingManager m_PathingManager = null;
    Transform m_Transform;
    Transform m_Model;
    Vector3 m_GoalPosition = Vector3.zero;
    float m_Distance = 0;
    Unit m_Self = null;
    Node m_PrevNode;
    Node m_CurNode;
    ArrivedCallBack m_ArrivedCallBack = null;
    int m_FaceDirection = 0;

    public bool m_IsExternalForce = false;
    float m_Mass = 1f;
    /// <summary>
    /// Vertical force change per second, scaled by mass when the force is not mass-free.
    /// </summary>
    float m_Gravity = -8f;
    float m_GroundFriction = 8f;
    bool m_IgnoreMass = false;
    float m_DynamicGroundFriction = 0f;
    Vector3 m_HorizontalDir = Vector3.zero;
    float m_HorizontalForce = 0f;
    float m_VerticalForce = 0f;
    Vector3 m_NextPosition = Vector3.zero;
    Vector3 m_Delta = Vector3.zero;
    Vector3 m_ModelDelta = Vector3.zero;
    /// <summary>
    /// Read from BattleApp.MovingLimit and used as x = min z, y = max z, z = min x, w = max x in
    /// OnExternalForceMove.
    /// </summary>
    Vector4 m_MovingLimit = Vector4.zero;

    Unit m_Target;
    bool m_IsMove2Unit;
    
    bool m_IsArrivedGoalPosition;
    public bool IsArrivedGoalPostion
    {
        get { return m_IsArrivedGoalPosition; }
        set
        {
            m_IsArrivedGoalPosition = value;
        }
    }

    public void Stop()
    {
        m_CanMove = false;
    }

    public void Continue()
    {
        m_CanMove = true;
    }

    public void Pause()
    {
        m_IsPause = true;
    }

    public void Resume()
    {
        m_IsPause = false;
    }

    public void Destroy()
    {
        ClearHoldNode();
        m_IsPause = true;
        m_PathingManager = null;
        m_Transform = null;
        m_Model = null;
        m_Target = null;
        m_Self = null;
        m_PrevNode = null;
        m_CurNode = null;
        // Object.Destroy removes the component at the end of the frame; the pause set above stops
        // any update in between.
        Object.Destroy(this);
    }
    void Awake() {
        m_Transform = base.transform;
        // OnExternalForceMove offsets this child's local position for height, so the root
        // transform stays on the ground plane.
        m_Model = m_Transform.FindChild("model");
        m_MovingLimit = BattleApp.MovingLimit;
        m_Self = base.GetComponent<Unit>();
        m_PathingManager = PathingManager.Instance as PathingManager;
    }

    // Use this for initialization
    void Start()
    {
        m_CanMove = true;
        m_PrevNode = m_PathingManager.GetNode(m_Transform.position);
        m_CurNode = m_PrevNode;
        // The spawn node starts Blocked, and m_PrevNode equals m_CurNode so the first FixedUpdate
        // sees no node change.
        m_PathingManager.SetNodeState(m_Transform.position, NodeState.Blocked);
        m_Mass = m_Self.AttributeComp.Prop.Config.mass;
        Change2InternalForce();
    }

    public void RegisterCallBack(ArrivedCallBack callBack)
    {
        m_ArrivedCallBack = callBack;
    }

    public void SetPosition(Vector3 pos)
    {
        BattleApp battle = BattleApp.Instance as BattleApp;
        battle.ConstraintArea( ref pos);
        m_Transform.position = pos;
    }

    public void FaceTo(float angle)
    {
        m_Transform.rotation = Quaternion.Euler(new Vector3(0, angle, 0));
        CheckReverse();
    }

    public void FaceTo(Vector3 target)
    {
        target.y = m_Transform.position.y;
        m_Transform.LookAt(target);
        CheckReverse();
    }

    public void FaceTo(Unit target)
    {
        if (target != null)
        { 
            Vector3 pos = target.GetPosition();
            pos.y = m_Transform.position.y;
            m_Transform.LookAt(pos);
            CheckReverse();
        }
    }

    public void FaceTo(Quaternion q)
    {
        m_Transform.rotation = q;
        CheckReverse();
    }

    void CheckReverse()
    {
        float angle = m_Transform.rotation.eulerAngles.y;
        // Yaw in [180, 360) counts as facing -1 and [0, 180) as 1. The effect manager is told only
        // on a change, e.g. turning from 90 to 270 degrees sends one -1.
        if (angle >= 180)
        {
            if (m_FaceDirection != -1)
            {
                m_FaceDirection = -1;
                EffectManager.GetInstance().Reverse(m_Self.UID, m_FaceDirection);
            }
        }
        else
        {
            if (m_FaceDirection != 1)
            {
                m_FaceDirection = 1;
                EffectManager.GetInstance().Reverse(m_Self.UID, m_FaceDirection);
            }
        }
    }

    public void Move(Vector3 pos, Unit target = null)
    {
        // Dead units and stopped units ignore move orders without changing state.
        if (m_Self.StateComp.GetEdgeDeadOrDeadState() || !m_CanMove)
            return;
        IsArrivedGoalPostion = false;
        m_Movable = true;
        FaceTo(pos);
        m_Target = target;
        m_IsMove2Unit = m_Target == null ? false : true;
        m_GoalPosition = pos;
        // Flattening the goal to the unit's own height makes the later distance check horizontal.
        m_GoalPosition.y = m_Transform.position.y;
        if (m_Self.StateComp.CurState.State != UnitStateType.Move)
        {
            m_Self.StateComp.ChangeState(UnitStateType.Move);
        }
    }

    public void AddExternalForce( float verticalForce, float horizontalForce, Vector3 direction ,bool ignoreMass = true)
    {
        Change2ExternalForce();
        m_IgnoreMass = ignoreMass;
        // Keeping the larger value means a weaker hit during a push cannot shorten it: horizontal
        // 5 followed by a new 3 stays 5. Entering from walking zeroes both first, so the first hit
        // sets them directly, and the direction is always replaced.
        m_HorizontalForce = m_HorizontalForce > horizontalForce ? m_HorizontalForce : horizontalForce;
        m_VerticalForce = m_VerticalForce > verticalForce ? m_VerticalForce : verticalForce;
        m_HorizontalDir = direction;
        m_DynamicGroundFriction = 0f;
    }

    void Change2ExternalForce()
    {
        if (!m_IsExternalForce)
        {
            m_IsExternalForce = true;
            m_HorizontalForce = 0;
            m_VerticalForce = 0;
        }
    }

    void Change2InternalForce()
    {
        m_IsExternalForce = false;
        m_Delta = Vector3.zero;
        m_ModelDelta = Vector3.zero;
        m_HorizontalForce = 0;
        m_VerticalForce = 0;
    }

    public void ClearHorizontalRate()
    {
        m_HorizontalForce = 0;
    }

	// Update is called once per frame
	void Update () {
        // External force wins over walking, so a knocked-back unit ignores its move order until
        // the push ends.
        if (m_IsPause)
            return;
        if (m_IsExternalForce)
        {
            OnExternalForceMove();
        }
        else if (m_Movable && m_CanMove)
        {
            OnInternalForceMove();
        }
	}

    void FixedUpdate()
    {
        if (m_IsPause)
            return;
        // Units flagged NotBeTarget leave node states as they are.
        if (m_Self.StateComp.NotBeTarget)
            return;
        if (m_Self.StateComp.CurState.State == UnitStateType.BeforeFuKong
            || m_Self.StateComp.CurState.State == UnitStateType.FuKong
            || m_Self.StateComp.CurState.State == UnitStateType.Bounce
            || m_Self.StateComp.CurState.State == UnitStateType.Dodge
            || m_Self.StateComp.CurState.State == UnitStateType.JiTui
            || m_Self.StateComp.GetEdgeDeadOrDeadState())
        {
            // Airborne, dodging, knocked back or dead units free both held nodes so others can
            // path through them.
            ClearHoldNode();
            return;
        }
        if (!PathingManager.Instance.InBounds(m_Transform.position))
        {
            ClearHoldNode();
            return;
        }

        m_CurNode = m_PathingManager.GetNode(m_Transform.position);
        if (m_PrevNode == null)
            m_PrevNode = m_CurNode;
        // While walking, the new node becomes TempBlock and the old one is freed. When standing,
        // the node is reasserted as Blocked each tick, which also covers a move that ended on the
        // same node.
        if (m_Self.StateComp.CurState.State == UnitStateType.Move)
        {
            if (!Node.EqualTo(m_CurNode, m_PrevNode))
            {
                m_PrevNode.State = NodeState.Walkable;
                m_CurNode.State = NodeState.TempBlock;
                m_PrevNode = m_CurNode;
            }
        }
        else
        {
            if (!Node.EqualTo(m_CurNode, m_PrevNode))
            {
                m_PrevNode.State = NodeState.Walkable;
                m_CurNode.State = NodeState.Blocked;
                m_PrevNode = m_CurNode;
            }
            else
            {
                m_CurNode.State = NodeState.Blocked;
            }
        }
    }

    public void ClearHoldNode()
    {
        if (m_PrevNode != null)
            m_PrevNode.State = NodeState.Walkable;
        if (m_CurNode != null)
            m_CurNode.State = NodeState.Walkable;
    }

    void OnInternalForceMove()
    {
        if (m_Self.StateComp.CurState.State == UnitStateType.Move)
        {
            if (m_IsMove2Unit)
            {
                // A lost or dying target ends the move at once, without calling the arrived
                // callback.
                if ( m_Target == null || m_Target.StateComp.GetEdgeDeadOrDeadState() )
                {
                    IsArrivedGoalPostion = true;
                    if (m_Self.StateComp.CurState.State != UnitStateType.Idle)
                    {
                        m_Self.StateComp.ChangeState(UnitStateType.Idle);
                    }
                    return;
                }
                else
                {
                    m_Distance = AssistTool.CalculateDistance(m_Self, m_Target);
                    m_AttackDistance = m_Self.AttributeComp.Prop.GetRealProp(UnitPropType.ATK_DISTANCE);
                }
            }
            else
            {
                m_Distance = Vector3.Distance(m_Transform.position, m_GoalPosition);
                // Point moves count as arrived within 0.05 units; unit moves stop at ATK_DISTANCE
                // as measured by AssistTool.
                m_AttackDistance = 0.05f;
            }

            if (m_Distance > m_AttackDistance)
            {
                m_Rate = m_Self.AttributeComp.Prop.GetRealProp(UnitPropType.MOV_SPEED);
                if (m_Rate < 0)
                    m_Rate = 0;
                // Travel is along the current forward axis, which Move set toward the goal; e.g.
                // speed 4 at 0.02 s per frame advances 0.08.
                m_Transform.position += m_Transform.forward * m_Rate * Time.deltaTime;
            }
            else
            {
                // The callback is called without a null check, so RegisterCallBack must run first;
                // returning false keeps m_Movable set and asks again next frame.
                if (m_ArrivedCallBack())
                {
                    IsArrivedGoalPostion = true;
                    m_Target = null;
                    m_Movable = false;

                    if (m_Self.StateComp.CurState.State != UnitStateType.Idle)
                    {
                        m_Self.StateComp.ChangeState(UnitStateType.Idle);
                    }
                }
            }
        }
    }

    void OnExternalForceMove()
    {
        if (m_IgnoreMass)
        {
            // Gravity lowers the vertical force by 8 per second, times mass when not mass-free;
            // e.g. a mass-free force of 4 reaches 0, the model's peak, after 0.5 s.
            m_VerticalForce += m_Gravity * Time.deltaTime;
        }
        else
        {
            m_VerticalForce += m_Gravity * m_Mass * Time.deltaTime;
        }
        m_Delta = m_HorizontalDir * m_HorizontalForce * Time.deltaTime;
        m_ModelDelta = Vector3.up * m_VerticalForce * Time.deltaTime;
        m_NextPosition = m_Transform.position + m_Delta;

        // An axis is stopped only when the next step would leave the limits while still heading
        // outward. In JiTui or FuKong, Bounce reflects the push instead and this frame's step on
        // that axis is kept.
        if (m_NextPosition.x < m_MovingLimit.z )
        {
            if (m_Delta.x < 0f )
            {
                if (!Bounce(m_VerticalForce, m_HorizontalForce, m_HorizontalDir, Vector3.right))
                    m_Delta.x = 0f;
            }
        }
        else if (m_NextPosition.x > m_MovingLimit.w )
        {
            if (m_Delta.x > 0f  )
            {
                if (!Bounce(m_VerticalForce, m_HorizontalForce, m_HorizontalDir, Vector3.left))
                    m_Delta.x = 0f;
            }
        }
        if (m_NextPosition.z < m_MovingLimit.x)
        {
            if (m_Delta.z < 0f  )
            {
                if (!Bounce(m_VerticalForce, m_HorizontalForce, m_HorizontalDir, Vector3.forward))
                    m_Delta.z = 0f;
            }
        }
        else if (m_NextPosition.z > m_MovingLimit.y )
        {
            if (m_Delta.z > 0f )
            {
                if (!Bounce(m_VerticalForce, m_HorizontalForce, m_HorizontalDir, Vector3.back))
                    m_Delta.z = 0f;
            }
        }
        m_Transform.position += m_Delta;
        m_Model.localPosition += m_ModelDelta;
        if (m_Model.localPosition.y < 0f)
        {
            // Sinking below ground snaps the model back to its parent's origin, which also clears
            // any x or z offset.
            m_Model.localPosition = new Vector3(0f, 0f, 0f);
        }
        if (m_Model.localPosition.y == 0f && m_VerticalForce <= 0)
        {
            m_Self.StateComp.TouchGround();
            
            if (m_IgnoreMass)
            {
                // Friction runs only while grounded and falling or at rest: e.g. mass-free at 0.02
                // s per frame it removes 0.16 per frame.
                m_HorizontalForce -= m_GroundFriction * Time.deltaTime;
            }
            else
            {
                m_HorizontalForce -= m_GroundFriction * m_Mass * Time.deltaTime;
            }
            // Dynamic friction grows by 0.3 per second and is subtracted per frame without delta
            // time, so long slides end faster; a new hit resets it to zero.
            m_HorizontalForce -= m_DynamicGroundFriction ;
            m_DynamicGroundFriction += Time.deltaTime * 0.3f;
            
            if (m_HorizontalForce <= 0)
            {
                // The state component is told the displacement ended before forces and deltas are
                // cleared.
                m_Self.StateComp.PassivityDisplaceCompleted();
                Change2InternalForce();
            }
        }
    }

    public bool Bounce(float inVerticalForce, float inHorizontalForce, Vector3 inDirection, Vector3 inNormal)
    {
        if (m_Self.StateComp.CurState.State == UnitStateType.JiTui
            || m_Self.StateComp.CurState.State == UnitStateType.FuKong)
        {
            EffectManager.GetInstance().ShowGeneralEffect(m_Self, EffectManager.EFFECT_BOUNCE, 0, null);
            // Reflecting across the wall normal flips the outward component, e.g. direction
            // (-1,0,0) on the low-x wall with normal right becomes (1,0,0).
            Vector3 dir = Vector3.Reflect(inDirection, inNormal);
            // The inverse rotation negates the yaw, e.g. 90 becomes 270 degrees, which also
            // updates the facing sign.
            FaceTo(Quaternion.Inverse(m_Transform.rotation));
            if (inHorizontalForce < 0.3f)
                inHorizontalForce = 0.3f;
            if (inVerticalForce < 0.7f)
                inVerticalForce = 0.7f;
            // Forces are floored at 0.3 horizontal and 0.7 vertical and applied with mass. Since
            // the unit is already under external force, the larger values are kept.
            AddExternalForce(inVerticalForce, inHorizontalForce, dir,false);
            // The Bounce state is neither JiTui nor FuKong, so a second wall hit while in it only
            // stops that axis.
            m_Self.StateComp.ChangeState(UnitStateType.Bounce);
            return true;
        }
        return false;
    }
}
