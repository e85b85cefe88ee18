/*
 * One row of the in-game leaderboard: it shows a name, a rounded scale and a color on two
 * backgrounds, and keeps the view id, kills and scale it was given so callers can read them back.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Weltelio
{
    public class PlayerInfoView : MonoBehaviour
    {               
        [Header("Settable fields")]
        [SerializeField] private Image _backgroundImageName;
        [SerializeField] private Image _backgroundImageScale;

        [SerializeField] private Text _nameText;
        [SerializeField] private Text _scaleText;
             


        private float _scale;
        private int _viewId;
        private int _kills;

        private Color _color;


        /// <summary>
        /// Name is read back from the label text rather than from a separate field.
        /// </summary>
        public string Name => _nameText.text;
        public float Scale => _scale;
        public int ViewId => _viewId;
        public int Kills => _kills;


        public void SetName(string value)
        {
            _nameText.text = value;
        }

        public void SetViewId(int value)
        {
            _viewId = value;
        }

        public void SetScale(float value)
        {
            // Rounds to one decimal before storing and showing; 1.46 becomes 14.6, then 15, then
            // 1.5.
            value = (Mathf.Round(value * 10)) / 10;

            _scale = value;
            _scaleText.text = $"{value}";
        }

        public void SetKills(int value)
        {
            _kills = value;
        }      

        public void SetColor(Color value)
        {
            _color = value;

            _backgroundImageName.color = value;
            _backgroundImageScale.color = value;
        }
     
    }
}
