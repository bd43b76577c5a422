// Stand-in for the engine's Screen: the size in pixels of the screen the camera draws to.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }
}
