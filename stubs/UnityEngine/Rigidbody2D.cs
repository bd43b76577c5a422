// Stand-in for the engine's Rigidbody2D: holds velocity and whether it is kinematic; no physics moves it.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;

        public void AddForce(Vector2 force)
        {
            velocity += force;
        }
    }
}
