/*
 * One row of the end-of-game table showing place, name, rounded scale and color, with a marker
 * line shown only on the row of Player.Instance's mouse. SetData sets the number before the color
 * because SetColor reads it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Weltelio
{
    public class TopTablePlayerInfoView : MonoBehaviour
    {
        [Header("Settable fields")]
        [SerializeField] private Image _backgroundImageName;
        [SerializeField] private Image _backgroundImageScale;

        [SerializeField] private Text _nameText;
        [SerializeField] private Text _scaleText;
        [SerializeField] private Text _numberText;

        [SerializeField] private Image _lineForSelectMe;

        /// <summary>
        /// Last place set, read by SetColor.
        /// </summary>
        private int _number;
        
        public void SetData(int number, string playerName, float scale, Color color, int viewId)
        {
            SetName(playerName);
            SetNumber(number);
            SetColor(color);
            SetScale(scale);
            SetLine(viewId);
        }

        private void SetLine(int viewId)
        {
            if (viewId == Player.Instance.ViewIdMouse)
            {
                _lineForSelectMe.gameObject.SetActive(true);

                return;
            }

            _lineForSelectMe.gameObject.SetActive(false);
        }

        private void SetName(string value)
        {
            _nameText.text = value;
        }

        private void SetScale(float value)
        {
            // For example 2.04 becomes 20.4, rounds to 20 and shows as 2.
            value = (Mathf.Round(value * 10)) / 10;
            _scaleText.text = $"{value}";
        }


        private void SetNumber(int value)
        {
            _number = value;
            _numberText.text = $"{value}";
        }

        private void SetColor(Color value)
        {
            _backgroundImageName.color = value;
            _backgroundImageScale.color = value;

            // Only places 3 or lower tint the number, and place 0, which slots without a final
            // place keep, counts as well.
            if(_number <= 3)
            {
                _numberText.color = value;
            }
        }
    }
}
