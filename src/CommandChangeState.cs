/// <summary>
/// Adds nothing to BaseCommand: no property type and no overrides.
/// </summary>
public class CommandChangeState : BaseCommand {

    public CommandChangeState()
    {
    }
}
