/*
 * The game's switchable logger: Log and LogWarning write through the engine's Debug only while EnableLog
 * is set (SystemConfig.PRINT_DEBUG_LOG); LogError always writes.
 */
using UnityEngine;

public static class Debuger
{
    public static bool EnableLog = true;

    public static void Log(object message)
    {
        if (EnableLog)
        {
            Debug.Log(message);
        }
    }

    public static void LogWarning(object message)
    {
        if (EnableLog)
        {
            Debug.LogWarning(message);
        }
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }
}
