/*
 * Takes a unit to its target (UnitAiComponent.WhenNoSkillTrigger): hands the walk to SteeringComponent and, when the
 * steering arrives at the target, makes sure the unit does not stop on a cell another unit holds (it steps to the
 * nearest free cell first). Other walks (models, win position) stop where they arrive.
 */
using UnityEngine;

public class PathingComponent : MonoBehaviour
{
    private const int SearchRings = 3;

    private Unit m_Self;
    private SteeringComponent m_Steering;
    private Unit m_Target;

    void Awake()
    {
        m_Self = GetComponent<Unit>();
        m_Steering = GetComponent<SteeringComponent>();
        m_Steering.RegisterCallBack(OnArrived);
    }

    public void Move(Unit target)
    {
        if (target == null || m_Steering == null)
        {
            return;
        }
        m_Target = target;
        m_Steering.Move(target.GetPosition(), target);
    }

    // a skill has started: the walk is over
    public void WhenSkillTrigger()
    {
        m_Target = null;
    }

    public void Destroy()
    {
        m_Target = null;
        m_Steering = null;
        m_Self = null;
        Object.Destroy(this);
    }

    // SteeringComponent asks whether the unit may stop here
    private bool OnArrived()
    {
        if (m_Self == null || m_Target == null)
        {
            return true;
        }
        Vector3 pos = m_Self.GetPosition();
        Node node = PathingManager.Instance.GetNode(pos);
        if (node == null || node.State != NodeState.Blocked)
        {
            m_Target = null;
            return true;
        }
        Node free = PathingManager.Instance.FindWalkableNode(pos, SearchRings);
        if (free == null || Node.EqualTo(free, node))
        {
            m_Target = null;
            return true;
        }
        Vector3 goal = free.Position;
        goal.y = pos.y;
        m_Steering.Move(goal, null);
        return false;
    }
}
