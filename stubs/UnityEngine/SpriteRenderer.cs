// Stand-in for the engine's SpriteRenderer: holds a sprite and its colour; nothing is drawn.
namespace UnityEngine
{
    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}
