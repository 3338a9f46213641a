using UnityEngine;

// A numbered way point of the battle scene (BattleApp sorts them by m_Index).
public class RoadPoint : MonoBehaviour
{
    public int m_Index;
}
