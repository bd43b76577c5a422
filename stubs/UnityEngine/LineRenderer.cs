// Stand-in for the engine's LineRenderer: holds the line's points and width; nothing is drawn.
namespace UnityEngine
{
    public class LineRenderer : Behaviour
    {
        public Material material;
        public float startWidth;
        public float endWidth;
        Vector3[] positions = new Vector3[0];

        public int positionCount { get { return positions.Length; } }

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }

        public void SetVertexCount(int count)
        {
            System.Array.Resize(ref positions, count);
        }

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return positions[index];
        }
    }
}
