// Stand-in for DoozyUI.UIElement: a UI panel, shown by making its object active.
using UnityEngine;

namespace DoozyUI
{
    public class UIElement : MonoBehaviour
    {
        public void Show(bool instantAction)
        {
            gameObject.SetActive(true);
        }
    }
}
