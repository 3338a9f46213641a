// Stand-in for the Lua bridge's logger class (uLua's Debugger), used by MazeMediator: writes through the engine's Debug.
public static class Debugger
{
    public static void LogError(object message)
    {
        UnityEngine.Debug.LogError(message);
    }
}
