// Stand-in for Unity's Resources: loads from the folder Resources beside the running program's
// assemblies. A TextAsset is read from path + ".txt", a Sprite from path + ".png" (its size from
// the PNG header) and a GameObject from path + ".prefab". A .prefab here is an outline that this
// stand-in defines: one object a line, one tab of indent a level of nesting, the object's name,
// then the names of its components' types in UnityEngine or UnityEngine.UI, separated by spaces.
// Like Unity, a second load of the same path gives the same object.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> msLoaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            string extension = typeof(T) == typeof(TextAsset) ? ".txt" : typeof(T) == typeof(Sprite) ? ".png" : typeof(T) == typeof(GameObject) ? ".prefab" : null;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + extension);
            if (extension == null || !File.Exists(file))
            {
                return null;
            }
            if (!msLoaded.TryGetValue(file, out Object loaded))
            {
                loaded = extension == ".txt" ? new TextAsset(File.ReadAllText(file)) : extension == ".png" ? LoadSprite(file) : LoadPrefab(file);
                loaded.name = Path.GetFileNameWithoutExtension(file);
                msLoaded[file] = loaded;
            }
            return (T)loaded;
        }

        private static Sprite LoadSprite(string file)
        {
            // The PNG header's IHDR chunk holds the width and the height, big-endian, at bytes 16 and 20.
            byte[] header = new byte[24];
            using (FileStream stream = File.OpenRead(file))
            {
                stream.ReadExactly(header);
            }
            return new Sprite(new Rect(0, 0, BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(20))));
        }

        private static GameObject LoadPrefab(string file)
        {
            List<GameObject> path = new List<GameObject>();
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.Trim() == "")
                {
                    continue;
                }
                int depth = line.Length - line.TrimStart('\t').Length;
                string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                Type[] components = new Type[words.Length - 1];
                for (int i = 1; i < words.Length; i++)
                {
                    components[i - 1] = typeof(Object).Assembly.GetType("UnityEngine." + words[i]) ?? typeof(Object).Assembly.GetType("UnityEngine.UI." + words[i], true);
                }
                GameObject gameObject = new GameObject(words[0], components);
                if (depth > 0)
                {
                    gameObject.transform.SetParent(path[depth - 1].transform, false);
                }
                path.RemoveRange(depth, path.Count - depth);
                path.Add(gameObject);
            }
            return path[0];
        }
    }
}
