/// <summary>
/// A CommandSkillGrow that targets the SKILL_TRIGGER_FREQUENCY property.
/// </summary>
public class CommandChangeSkillExcuteFrequency : CommandSkillGrow
 {
   
    public CommandChangeSkillExcuteFrequency()
    {
        SkillProp = SkillAndBuffPropType.SKILL_TRIGGER_FREQUENCY;
    }
}
