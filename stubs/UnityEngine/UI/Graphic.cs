// Stand-in for UnityEngine.UI.Graphic: a UI element drawn in a colour.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }
}
