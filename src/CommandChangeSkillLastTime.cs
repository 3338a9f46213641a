/*
 * A CommandSkillGrow that targets the SKILL_LAST_TIME property.
 */
using UnityEngine;

public class CommandChangeSkillLastTime : CommandSkillGrow
{

    public CommandChangeSkillLastTime()
    { SkillProp = SkillAndBuffPropType.SKILL_LAST_TIME;
    }
}
