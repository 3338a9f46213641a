/*
 * A numbered standing place of the battle scene (under BattleApp.m_PointsTran, found by AssistTool.FindPositionPoints):
 * units are born on it and PathingModel holds it.
 */
using UnityEngine;

public class PositionPoint : MonoBehaviour
{
}
