/// <summary>
/// A CommandSkillGrow that targets the TRIGGER_RATE property.
/// </summary>
public class CommandChangeSkillTriggerRate : CommandSkillGrow
{

    public CommandChangeSkillTriggerRate()
	{ SkillProp = SkillAndBuffPropType.TRIGGER_RATE;
        
	}
	
}
