// Stand-in for the engine's SerializeField attribute: marks a private field as a saved scene value.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.All)]
    public sealed class SerializeField : System.Attribute
    {
    }
}
