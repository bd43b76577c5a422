// Stand-in for the engine's Collision2D: the other side of a contact, as the host or a test reports it.
namespace UnityEngine
{
    public class Collision2D
    {
        readonly Collider2D m_Collider;

        public Collision2D(Collider2D other)
        {
            m_Collider = other;
        }

        public GameObject gameObject { get { return m_Collider.gameObject; } }
    }
}
