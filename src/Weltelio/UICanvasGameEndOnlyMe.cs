/*
 * Personal end-of-game screen for Player.Instance: SetData takes the local place, shows the win
 * title for place 1 and the lose title otherwise, fills name, cheese, booster and kill counts,
 * reports those values and the elapsed time to GameAnalyticsManager, and then shows the element.
 */
using UnityEngine;
using UnityEngine.UI;
using DoozyUI;

namespace Weltelio
{
    public class UICanvasGameEndOnlyMe : MonoBehaviour
    {
        private static UICanvasGameEndOnlyMe _instance;
        public static UICanvasGameEndOnlyMe Instance { get => _instance; private set => _instance = value; }

        [Header("Settable fields")]     
        [SerializeField] private UIElement _uIElement;



        [Space]
        [SerializeField] private GameObject _titleResultWin;
        [SerializeField] private GameObject _titleResultLose;

        [Space]
        [SerializeField] private Text _myTopNumber;
        [SerializeField] private Text _myPlayerName;

        [Space]

        [SerializeField] private Text _amountEatenCheese;
        [SerializeField] private Text _amountEatenBoosters;
        [SerializeField] private Text _amountKills;

        /// <summary>
        /// Only the first instance keeps the role; later ones remove this component.
        /// </summary>
        private void Awake()
        {
            if (_instance != null)
            {
                Destroy(this);
                return;
            }

            _instance = this;
        }

        public UIElement UIElement => _uIElement;

        public void OnClickButtonToLobby()
        {
            GameManager.Instance.GoToLobby();
        }

        public void SetData(int myTopNumber)
        {            
           if(myTopNumber == 1)
           {               
               _titleResultWin.SetActive(true);
               _titleResultLose.SetActive(false);
           }
           else
           {
                _titleResultWin.SetActive(false);
                _titleResultLose.SetActive(true);
           }

            _myTopNumber.text = $"{myTopNumber}";
            _myPlayerName.text = Player.Instance.GetPlayerName();

            // Boosters are the sum of the three kinds eaten, e.g. 2 acceleration, 1 growth and 0
            // invulnerability show 3.
            var amountEatenBoosters = Player.Instance.AmountEatenAcceleration + Player.Instance.AmountEatenIncreaseGrowth + Player.Instance.AmountEatenInvulnerability;
            var amountEatenCheese = Player.Instance.AmountEatenCheese;
            var amountKills = Player.Instance.AmountKills;

            _amountEatenCheese.text = $"{amountEatenCheese}";
            _amountEatenBoosters.text = $"{amountEatenBoosters}";
            _amountKills.text = $"{Player.Instance.AmountKills}";

            // Analytics are sent on each SetData call, so calling it twice sends every event
            // twice.
            GameAnalyticsManager.Instance.CheeseCollectedInRoomEvent(amountEatenCheese);             
            GameAnalyticsManager.Instance.BoostersCollectedInRoomEvent(amountEatenBoosters);
            // The cast truncates the timer, so 95.8 seconds is sent as 95.
            GameAnalyticsManager.Instance.DurationGameInRoomEvent((int)GameTimerController.Instance.ElapsedTime);
            GameAnalyticsManager.Instance.MiceKilledInRoomEvent(amountKills);

            Show();
        }


        /// <summary>
        /// Activates the GameObject before asking its DoozyUI element to show.
        /// </summary>
        private void Show()
        {
            gameObject.SetActive(true);
            UIElement.Show(true);
        }
    }
}
