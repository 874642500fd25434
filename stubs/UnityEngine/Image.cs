// Stand-in for Unity's UI Image: a color and a sprite. Nothing is drawn here.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = Color.white;

        public Sprite sprite;

        public void SetNativeSize()
        {
            if (sprite != null)
            {
                ((RectTransform)transform).sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
            }
        }
    }
}
