/// <summary>
/// A CommandSkillGrow that targets the TRIGGER_SKILL_ID property.
/// </summary>
public class CommandChangeSkillTriggerSkillId : CommandSkillGrow
{
    public CommandChangeSkillTriggerSkillId()
	{
        SkillProp = SkillAndBuffPropType.TRIGGER_SKILL_ID;
	}
	
}
