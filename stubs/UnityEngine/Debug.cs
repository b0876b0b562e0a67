// Stand-in for the Unity engine: Debug, log lines sent to the host.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Player.Log(message == null ? "Null" : message.ToString()); }
        public static void LogWarning(object message) { Player.Log("Warning: " + message); }
        public static void LogError(object message) { Player.Log("Error: " + message); }
        public static void LogException(Exception e) { Player.Log("Exception: " + e); }
        /// <summary>
        /// Draws nothing, while Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }
}
