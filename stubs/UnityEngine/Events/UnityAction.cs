// Stand-in for the engine's UnityAction: a listener with no argument.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
