/*
 * The default AI model: any skill may start, every candidate target is taken, and with nothing to do the unit walks
 * to the nearest enemy (all of it is the base model's behaviour).
 */
public class AttackNearestModel : ActionModel
{
    public AttackNearestModel(Unit owner, params object[] pas)
        : base(owner, pas)
    {
    }
}
