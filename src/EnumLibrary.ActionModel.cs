/*
 * The AI behaviours a unit can run (UnitAiComponent.ChangeActionModel). The global class ActionModel repeats these
 * names as constants, for the files that import EnumLibrary and still write ActionModel.X.
 */
namespace EnumLibrary
{
    public enum ActionModel
    {
        PATHING_MODEL = 1,
        MOVE_FORWARD_MODEL,
        ATTACK_NEAREST_MODEL,
        LOCK_ATTACK_MODEL,
        DASH_MODEL,
        LINE_PEG_TOP_MODEL,
        WHIRL_PEG_TOP_MODEL,
        RUSH_MODEL,
        FEAR_MODEL,
        BE_SNEER_MODEL,
    }
}
