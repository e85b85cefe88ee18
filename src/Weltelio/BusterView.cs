/*
 * Shows one active buster as an icon with a radial timer that drains from full to empty over the
 * seconds given to SetTime, then destroys its own object once the fill reaches zero; SetTime has
 * to be called before Update runs.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Weltelio
{
    public class BusterView : MonoBehaviour
    {
        [Header("Settable fields")]
        [SerializeField] private Image _timerImage;
        [SerializeField] private Image _icon;

        private float _time;
        private float _elapsedTime;

        public void SetIcon(Sprite value)
        {
            _icon.sprite = value;
            _icon.GetComponent<RectTransform>().sizeDelta = new Vector2(value.rect.width, value.rect.height);
            _icon.gameObject.SetActive(true);
        }

        public void SetTime(float value)
        {
            _time = value;
        }

        private void Update()
        {
            _elapsedTime += Time.deltaTime;

            // Remaining fraction of the duration; for a time of 5 and 2 seconds elapsed, t is 0.6.
            var t = 1 - (_elapsedTime / _time);
            _timerImage.fillAmount = t;

            if(t <= 0)
            {
                Destroy(gameObject);
            }
        }
    }
}
