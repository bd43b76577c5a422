// Stand-in for the engine's Sprite: a named image with no pixels.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
