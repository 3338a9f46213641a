// The AI model base class (UnitAiComponent holds one). For now only its constants: the ten EnumLibrary.ActionModel
// values under the same names, so that files importing EnumLibrary can still write ActionModel.X (the global class
// wins the name lookup there). The model behaviour comes with the AI classes.
public class ActionModel
{
    public const EnumLibrary.ActionModel PATHING_MODEL = EnumLibrary.ActionModel.PATHING_MODEL;
    public const EnumLibrary.ActionModel MOVE_FORWARD_MODEL = EnumLibrary.ActionModel.MOVE_FORWARD_MODEL;
    public const EnumLibrary.ActionModel ATTACK_NEAREST_MODEL = EnumLibrary.ActionModel.ATTACK_NEAREST_MODEL;
    public const EnumLibrary.ActionModel LOCK_ATTACK_MODEL = EnumLibrary.ActionModel.LOCK_ATTACK_MODEL;
    public const EnumLibrary.ActionModel DASH_MODEL = EnumLibrary.ActionModel.DASH_MODEL;
    public const EnumLibrary.ActionModel LINE_PEG_TOP_MODEL = EnumLibrary.ActionModel.LINE_PEG_TOP_MODEL;
    public const EnumLibrary.ActionModel WHIRL_PEG_TOP_MODEL = EnumLibrary.ActionModel.WHIRL_PEG_TOP_MODEL;
    public const EnumLibrary.ActionModel RUSH_MODEL = EnumLibrary.ActionModel.RUSH_MODEL;
    public const EnumLibrary.ActionModel FEAR_MODEL = EnumLibrary.ActionModel.FEAR_MODEL;
    public const EnumLibrary.ActionModel BE_SNEER_MODEL = EnumLibrary.ActionModel.BE_SNEER_MODEL;
}
