/*
 * Skill-growth command that sets SkillProp to BOUNCE_COUNT; all behaviour comes from
 * CommandSkillGrow.
 */
using UnityEngine;

public class CommandChangeBounceCount : CommandSkillGrow {

	public CommandChangeBounceCount():base()
	{
		SkillProp = SkillAndBuffPropType.BOUNCE_COUNT;
	}
}
