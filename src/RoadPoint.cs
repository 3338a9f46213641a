/*
 * A numbered way point of the battle scene (BattleApp sorts them by m_Index).
 */
using UnityEngine;

public class RoadPoint : MonoBehaviour
{
    public int m_Index;
}
