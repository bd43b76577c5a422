// Stand-in for the engine's Collider2D: a 2D shape that can be a trigger; no physics runs.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }
}
