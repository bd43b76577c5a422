// Stand-in for the engine's Collider2D: a 2D shape, only whether it is enabled; no physics runs.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }
}
