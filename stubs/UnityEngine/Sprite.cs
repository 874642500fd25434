// Stand-in for Unity's Sprite: its size in pixels. Nothing is drawn here.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Rect rect { get; }

        internal Sprite(Rect rect)
        {
            this.rect = rect;
        }
    }
}
