/*
 * A skill event ("eng_full", "active_skill_release_completed"): TriggerUid is the uid of the skill's owner.
 */
public class SkillEvent : LEvent
{
    public int TriggerUid;

    public SkillEvent(string type)
        : base(type)
    {
    }
}
