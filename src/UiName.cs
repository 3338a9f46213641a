/*
 * Prefab names for battle UI: left and right life bars and the skill progress bar.
 */
using UnityEngine;

public class UiName
{
    public static string LIFE_BAR_RIGHT = "Prefab_RightLifeBar"; // 血条
    public static string LIFE_BAR_LEFT = "Prefab_LeftLifeBar";	// 左侧血条
    public static string SKILL_PROGRESS_BAR = "Battle_Ui_SkillProgressBar";	// 技能进度条
}
