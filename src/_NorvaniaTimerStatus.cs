/// <summary>
/// State of a NorvaniaTimer task as Lua passes it to pauseTask: Invalid pauses (stops) all tasks, any other resumes.
/// </summary>
public enum _NorvaniaTimerStatus
{
    Invalid = 0,
    Valid = 1,
}
