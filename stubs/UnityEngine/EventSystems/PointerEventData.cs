// Stand-in for the engine's PointerEventData: the pointer's screen position.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position = Input.mousePosition;
    }
}
