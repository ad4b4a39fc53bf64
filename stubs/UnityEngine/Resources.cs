// Stand-in for the game engine (the engine is not here): loading of the files under Resources/ beside
// the assembly, a PNG as a Texture2D (or a Sprite) and a WAV as an AudioClip; letter case is ignored,
// and a path with no file gives null.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static Dictionary<string, string> files;
        static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        public static Object Load(string path) => Load(path, typeof(Object));

        // As the engine does, a path gives the same asset each time.
        public static Object Load(string path, Type type)
        {
            var key = (path.ToLowerInvariant(), type);
            if (!loaded.TryGetValue(key, out Object asset)) loaded[key] = asset = Read(key.Item1, type);
            return asset;
        }

        // path is in lower case.
        static Object Read(string path, Type type)
        {
            string root = Path.Combine(AppContext.BaseDirectory, "Resources");
            files ??= Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories).ToDictionary(
                f => Path.ChangeExtension(Path.GetRelativePath(root, f), null).Replace('\\', '/').ToLowerInvariant());
            if (!files.TryGetValue(path, out string file)) return null;
            string name = Path.GetFileNameWithoutExtension(file);
            Object found;
            if (file.EndsWith(".wav")) found = new AudioClip { name = name };
            else
            {
                // The PNG header holds the width and height, big-endian, at bytes 16 and 20.
                byte[] head = new byte[24];
                using (FileStream stream = File.OpenRead(file)) stream.ReadExactly(head);
                var texture = new Texture2D(BigEndian(head, 16), BigEndian(head, 20)) { name = name };
                found = type == typeof(Sprite) ? Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f)) : texture;
            }
            return type.IsInstanceOfType(found) ? found : null;
        }

        static int BigEndian(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
    }
}
