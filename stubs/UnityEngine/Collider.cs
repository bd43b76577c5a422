// Stand-in for the engine's 3D Collider: only whether it is enabled.
namespace UnityEngine
{
    public class Collider : Behaviour
    {
    }
}
