// Stand-in for Unity's UnityEngine.Object: a name, the null test and Instantiate.
namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Checks the reference only, whereas Unity's also gives false for a destroyed object.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null);
        }

        public static GameObject Instantiate(GameObject original)
        {
            // The copy keeps the original's name, whereas Unity's Instantiate appends "(Clone)" to
            // it.
            return original.Copy();
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = original.Copy();
            copy.transform.SetParent(parent, false);
            return copy;
        }
    }
}
