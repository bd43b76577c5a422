// Stand-in for the engine's UI Text: holds the text.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text = string.Empty;
    }
}
