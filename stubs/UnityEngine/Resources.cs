// Stand-in for UnityEngine.Resources: text assets are the files under Engine.ResourcesPath (the path
// without its extension, as in Unity), null when absent; art is a blank placeholder named after the path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        public static Object Load(string path) => Load<TextAsset>(path);

        public static T Load<T>(string path) where T : Object
        {
            if (cache.TryGetValue((path, typeof(T)), out var found)) return (T)found;
            Object asset;
            // Sprite, Texture, AudioClip and Material loads never fail in this stub, giving a
            // blank placeholder for any path, whereas Unity returns null when no asset lies at the
            // path.
            if (typeof(T).IsAssignableFrom(typeof(TextAsset))) asset = LoadText(path);
            else if (typeof(T) == typeof(Sprite)) asset = new Sprite(new Texture2D(Sprite.BlankSize, Sprite.BlankSize) { name = path }, path);
            else if (typeof(T) == typeof(Texture2D) || typeof(T) == typeof(Texture)) asset = new Texture2D(Sprite.BlankSize, Sprite.BlankSize) { name = path };
            else if (typeof(T) == typeof(AudioClip)) asset = new AudioClip { name = path };
            else if (typeof(T) == typeof(Material)) asset = new Material { name = path };
            else asset = null;
            if (asset != null) cache[(path, typeof(T))] = asset;
            return (T)asset;
        }

        static TextAsset LoadText(string path)
        {
            var full = Path.Combine(Engine.ResourcesPath, path);
            var dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            var file = Directory.GetFiles(dir, Path.GetFileName(full) + ".*")
                .Where(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(full)).OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
            return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(full) };
        }
    }
}
