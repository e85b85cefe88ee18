// Stand-in for UnityEngine.UI.InputField: a text the user edits.
namespace UnityEngine.UI
{
    public class InputField : MonoBehaviour
    {
        public string text;
    }
}
