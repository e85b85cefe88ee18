/*
 * End-of-game screen listing every slot in a fixed list of table rows. SetTopPlayersData picks the
 * win or lose title from the first entry, writes one row per entry, then activates the object and
 * shows its DoozyUI element.
 */
using System.Collections.Generic;
using DoozyUI;
using UnityEngine;

namespace Weltelio
{
    public class UICanvasGameEnd : MonoBehaviour
    {
        private static UICanvasGameEnd _instance;
        public static UICanvasGameEnd Instance { get => _instance; private set => _instance = value; }

        [Header("Settable fields")]     
        [SerializeField] private UIElement _uIElement;

        [Space]
        [SerializeField] private List<TopTablePlayerInfoView> _listTopTablePlayerInfoView;

        [Space]
        [SerializeField] private GameObject _titleResultWin;
        [SerializeField] private GameObject _titleResultLose;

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

        public void SetTopPlayersData(List<TopPlayerData> data)
        {            
           // The first entry is taken as the possible winner; an empty list throws here.
           var dataWinner = data[0];
           // The win title appears only when that entry holds place 1 and is Player.Instance's
           // mouse; every other case shows the lose title.
           if(dataWinner.FinalNumber == 1)
           {
                if(dataWinner.ViewId == Player.Instance.ViewIdMouse)
                {
                    _titleResultWin.SetActive(true);
                    _titleResultLose.SetActive(false);
                }
                else
                {
                    _titleResultWin.SetActive(false);
                    _titleResultLose.SetActive(true);
                }
           }
           else
           {
                _titleResultWin.SetActive(false);
                _titleResultLose.SetActive(true);
           }


            // More entries than configured rows throws; rows beyond the entry count keep their
            // previous content.
            for (var i = 0; i < data.Count; i++)
            {
                var element = data[i];
                _listTopTablePlayerInfoView[i].SetData(element.FinalNumber, element.Name, element.Scale, element.Color, element.ViewId);             
            }

            gameObject.SetActive(true);
            UIElement.Show(true);
        }
    }
}
