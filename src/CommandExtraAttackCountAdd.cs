/// <summary>
/// Declares no overrides, so only inherited base command behavior runs.
/// </summary>
public class CommandExtraAttackCountAdd : BaseCommand
{
    public CommandExtraAttackCountAdd()
    {

    }
}
