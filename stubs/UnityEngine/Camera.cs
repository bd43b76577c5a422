// Stand-in for the engine's Camera: an orthographic camera over Screen.width x Screen.height, for point conversions.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5;

        /// <summary>
        /// Any Camera found counts as main here; Unity's Camera.main returns the first enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            float x = (position.x - c.x) / (2 * orthographicSize * aspect) * Screen.width + Screen.width / 2f;
            float y = (position.y - c.y) / (2 * orthographicSize) * Screen.height + Screen.height / 2f;
            return new Vector3(x, y, position.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            float x = (position.x - Screen.width / 2f) / Screen.width * (2 * orthographicSize * aspect) + c.x;
            float y = (position.y - Screen.height / 2f) / Screen.height * (2 * orthographicSize) + c.y;
            return new Vector3(x, y, c.z + position.z);
        }
    }
}
