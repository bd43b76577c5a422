// Stand-in for the engine's Material: a named material with no shader.
namespace UnityEngine
{
    public class Material : Object
    {
    }
}
