// Stand-in for the engine's SendMessageOptions: whether a message with no receiver is logged as an error.
namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }
}
