// Stand-in for the engine's RectTransform: the transform of a UI element.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
    }
}
