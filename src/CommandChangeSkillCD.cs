/*
 * A CommandSkillGrow that targets the skill's CD property.
 */
using UnityEngine;

public class CommandChangeSkillCD : CommandSkillGrow
{
    public CommandChangeSkillCD()
	{SkillProp = SkillAndBuffPropType.CD;
	}
	
}
