/*
 * Skill-growth command that sets SkillProp to BOUNCE_DAMPING; all behaviour comes from
 * CommandSkillGrow.
 */
using UnityEngine;

public class CommandChangeBounceDecay : CommandSkillGrow {

	public CommandChangeBounceDecay():base(){
		SkillProp = SkillAndBuffPropType.BOUNCE_DAMPING;
	}
}
