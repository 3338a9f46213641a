/*
 * The battle ground as a grid of cells over the moving area (BattleApp.MovingLimit: x from z to w, z from x to y):
 * SteeringComponent marks the cells its unit holds, PathingComponent looks for a free one to stand on.
 */
using UnityEngine;

public class PathingManager
{
    public const float CellSize = 0.25f;

    private static PathingManager s_Instance;

    private Node[,] m_Nodes;
    private float m_MinX;
    private float m_MinZ;
    private float m_MaxX;
    private float m_MaxZ;
    private int m_Cols;
    private int m_Rows;

    public static PathingManager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new PathingManager();
            }
            return s_Instance;
        }
    }

    public PathingManager()
    {
        Vector4 limit = BattleApp.MovingLimit;
        m_MinX = limit.z;
        m_MaxX = limit.w;
        m_MinZ = limit.x;
        m_MaxZ = limit.y;
        m_Cols = Mathf.Max(1, Mathf.CeilToInt((m_MaxX - m_MinX) / CellSize));
        m_Rows = Mathf.Max(1, Mathf.CeilToInt((m_MaxZ - m_MinZ) / CellSize));
        m_Nodes = new Node[m_Cols, m_Rows];
        for (int x = 0; x < m_Cols; x++)
        {
            for (int z = 0; z < m_Rows; z++)
            {
                m_Nodes[x, z] = new Node(x, z, new Vector3(m_MinX + (x + 0.5f) * CellSize, 0, m_MinZ + (z + 0.5f) * CellSize));
            }
        }
    }

    public bool InBounds(Vector3 pos)
    {
        return pos.x >= m_MinX && pos.x <= m_MaxX && pos.z >= m_MinZ && pos.z <= m_MaxZ;
    }

    // the cell under the position; null outside the area
    public Node GetNode(Vector3 pos)
    {
        if (!InBounds(pos))
        {
            return null;
        }
        return GetNode(Mathf.Min(m_Cols - 1, (int)((pos.x - m_MinX) / CellSize)), Mathf.Min(m_Rows - 1, (int)((pos.z - m_MinZ) / CellSize)));
    }

    public void SetNodeState(Vector3 pos, NodeState state)
    {
        Node node = GetNode(pos);
        if (node != null)
        {
            node.State = state;
        }
    }

    /// <summary>
    /// The free cell nearest to the position, searching rings of cells up to maxRing away; null if none.
    /// </summary>
    public Node FindWalkableNode(Vector3 pos, int maxRing)
    {
        Node center = GetNode(pos);
        if (center == null)
        {
            return null;
        }
        for (int ring = 0; ring <= maxRing; ring++)
        {
            Node best = null;
            float bestDistance = float.MaxValue;
            for (int dx = -ring; dx <= ring; dx++)
            {
                for (int dz = -ring; dz <= ring; dz++)
                {
                    if (Mathf.Abs(dx) != ring && Mathf.Abs(dz) != ring)
                    {
                        continue;
                    }
                    Node node = GetNode(center.X + dx, center.Z + dz);
                    if (node != null && node.State == NodeState.Walkable)
                    {
                        float distance = (node.Position.x - pos.x) * (node.Position.x - pos.x) + (node.Position.z - pos.z) * (node.Position.z - pos.z);
                        if (distance < bestDistance)
                        {
                            best = node;
                            bestDistance = distance;
                        }
                    }
                }
            }
            if (best != null)
            {
                return best;
            }
        }
        return null;
    }

    private Node GetNode(int x, int z)
    {
        if (x < 0 || z < 0 || x >= m_Cols || z >= m_Rows)
        {
            return null;
        }
        return m_Nodes[x, z];
    }
}
