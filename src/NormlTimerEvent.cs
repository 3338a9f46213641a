/// <summary>
/// The plain timer task: runs its CallbackEvent when fired.
/// </summary>
public class NormlTimerEvent : TimerEvent
{
}
