// Stand-in for the engine's Time: game time advanced by the engine's frames.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Engine.clock; } }

        public static float deltaTime { get; internal set; }

        public static int frameCount { get; internal set; }
    }
}
