// Stand-in for UnityEngine.Texture2D: keeps its pixels, row by row from the bottom.
namespace UnityEngine
{
    public class Texture2D : Object
    {
        private readonly Color[] _pixels;

        public TextureWrapMode wrapMode;

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            _pixels = new Color[width * height];
        }

        public int width { get; }

        public int height { get; }

        public void SetPixels(Color[] colors)
        {
            colors.CopyTo(_pixels, 0);
        }

        public Color GetPixel(int x, int y)
        {
            return _pixels[y * width + x];
        }

        /// <summary>
        /// There is no GPU to upload to: the pixels set are the texture.
        /// </summary>
        public void Apply()
        {
        }
    }
}
