// Stand-in for the engine's AndroidJavaClass: a Java class reached through the bridge stand-in.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
