// Stand-in for UnityEngine.Renderer: whether it draws, and its material. Nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
    }
}
