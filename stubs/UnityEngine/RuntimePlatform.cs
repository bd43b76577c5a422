// Stand-in for the engine's RuntimePlatform.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsEditor,
        Android,
        LinuxPlayer
    }
}
