// Stand-in for the engine's TextMesh: holds world-space text and its look; nothing is drawn.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = string.Empty;
        public Color color = Color.white;
        public int fontSize = 0;
        public float characterSize = 1;
    }
}
