// Stand-in for UnityEngine.UI.Image: a sprite, filled from 0 to 1.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }
}
