// Stand-in for the engine's Resources folder: text, placeholder sprites and sounds from disk, and registered prefabs.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public static class Resources
    {
        /// <summary>The folder Load reads from: the copy of src/Resources beside the build output.</summary>
        private static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>Prefabs by resource path, registered by the start (Host.Prefab).</summary>
        internal static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

        private static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        /// <summary>The asset of type T at the path (no extension), or null when there is none.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (Prefabs.TryGetValue(path, out var prefab))
                return prefab as T ?? prefab.GetComponent(typeof(T)) as T;
            string file = Path.Combine(Root, path);
            if (cache.TryGetValue((file, typeof(T)), out var cached))
                return (T)cached;
            Object asset = null;
            if (typeof(T).IsAssignableFrom(typeof(TextAsset)))
            {
                string text = File.Exists(file + ".json") ? file + ".json" : File.Exists(file + ".txt") ? file + ".txt" : null;
                if (text != null)
                    asset = new TextAsset(File.ReadAllText(text));
            }
            if (asset == null && typeof(T).IsAssignableFrom(typeof(Sprite)) && File.Exists(file + ".png"))
            {
                // The PNG header holds the width and height as big-endian ints at bytes 16 and 20.
                var b = new byte[24];
                using (var s = File.OpenRead(file + ".png"))
                    s.ReadExactly(b, 0, 24);
                int w = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], h = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23];
                asset = new Sprite { rect = new Rect(0, 0, w, h) };
            }
            if (asset == null && typeof(T).IsAssignableFrom(typeof(AudioClip)) && File.Exists(file + ".wav"))
                asset = new AudioClip();
            if (asset == null)
                return null;
            asset.name = Path.GetFileName(path);
            cache[(file, typeof(T))] = asset;
            return (T)asset;
        }
    }
}
