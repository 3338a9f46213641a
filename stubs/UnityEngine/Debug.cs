// Stand-in for the engine's Debug (headless): log lines go to the console, warnings and errors to stderr.
using System;

namespace UnityEngine
{
    public sealed class Debug
    {
        private static readonly object sync = new object();

        private static void Write(bool error, string prefix, object message)
        {
            string text = prefix + (message == null ? "Null" : message.ToString());
            lock (sync)
            {
                if (error)
                {
                    Console.Error.WriteLine(text);
                }
                else
                {
                    Console.WriteLine(text);
                }
            }
        }

        public static void Log(object message)
        {
            Write(false, "", message);
        }

        /// <summary>
        /// Unlike Unity, warnings and errors get a text prefix here, and no context-object
        /// overloads exist.
        /// </summary>
        public static void LogWarning(object message)
        {
            Write(true, "Warning: ", message);
        }

        public static void LogError(object message)
        {
            Write(true, "Error: ", message);
        }

        public static void LogException(Exception exception)
        {
            Write(true, "Exception: ", exception);
        }
    }
}
