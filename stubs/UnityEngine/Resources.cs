// Stand-in for the engine's Resources: assets registered under a path, else text files shipped in the output's Resources/ folder.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Register(string path, Object asset)
        {
            assets[path] = asset;
        }

        internal static void Clear()
        {
            assets.Clear();
        }

        public static Object Load(string path)
        {
            Object asset;
            if (assets.TryGetValue(path, out asset))
            {
                return asset;
            }
            // Only text files are found on disk, as TextAssets, whereas Unity's Load returns any
            // asset type.
            string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".txt");
            if (File.Exists(file))
            {
                TextAsset text = new TextAsset(File.ReadAllText(file));
                text.name = Path.GetFileName(path);
                return text;
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }
}
