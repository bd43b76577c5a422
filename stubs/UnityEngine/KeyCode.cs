// Stand-in for the engine's KeyCode.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        Space = 32,
        P = 112
    }
}
