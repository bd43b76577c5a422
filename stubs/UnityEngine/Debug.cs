// Stand-in for the engine's Debug: log lines written to standard error with their level and kept in Engine.LogLines.
namespace UnityEngine
{
    public static class Debug
    {
        public static readonly Logger unityLogger = new Logger();

        public static void Log(object message)
        {
            Write("Log", message);
        }

        public static void LogWarning(object message)
        {
            Write("Warning", message);
        }

        public static void LogError(object message)
        {
            Write("Error", message);
        }

        public static void LogException(System.Exception exception)
        {
            Write("Exception", exception);
        }

        internal static void Write(string level, object message)
        {
            string line = "[" + level + "] " + message;
            Engine.LogLines.Add(line);
            System.Console.Error.WriteLine(line);
        }
    }
}
