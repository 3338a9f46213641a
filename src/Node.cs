/*
 * One cell of the battle ground grid (PathingManager): its column/row, its centre and whether a unit stands on it
 * (Blocked), walks through it (TempBlock) or it is free (Walkable).
 */
using UnityEngine;

public class Node
{
    public int X;
    public int Z;
    public Vector3 Position;
    public NodeState State = NodeState.Walkable;

    public Node(int x, int z, Vector3 position)
    {
        X = x;
        Z = z;
        Position = position;
    }

    public static bool EqualTo(Node a, Node b)
    {
        if (a == null || b == null)
        {
            return a == b;
        }
        return a.X == b.X && a.Z == b.Z;
    }
}
