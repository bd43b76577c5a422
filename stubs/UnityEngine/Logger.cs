// Stand-in for the engine's Logger behind Debug.unityLogger.
namespace UnityEngine
{
    public class Logger
    {
        public void Log(string tag, object message)
        {
            Debug.Write("Log", tag + ": " + message);
        }
    }
}
