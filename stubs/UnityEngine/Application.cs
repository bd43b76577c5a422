// Stand-in for the engine's Application: the platform, the product's name and id, and URLs and quitting, printed and kept in Engine.Printed.
namespace UnityEngine
{
    public static class Application
    {
        public static RuntimePlatform platform { get; set; }

        public static string productName { get; set; }

        public static string identifier { get; set; }

        static Application()
        {
            Clear();
        }

        internal static void Clear()
        {
            platform = RuntimePlatform.LinuxPlayer;
            productName = "PuzzleGame";
            identifier = "com.example.puzzle";
        }

        public static void OpenURL(string url)
        {
            Engine.Print("open url: " + url);
        }

        public static void Quit()
        {
            Engine.Print("application quit");
        }
    }
}
