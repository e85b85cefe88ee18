/*
 * Fills the in-game leaderboard from TopPlayersController. A coroutine started in Start waits for
 * that controller and GameController, subscribes to the change callback, then waits until as many
 * mice are registered as GameController expects before Init fills the rows and reveals the panel.
 * Each update sorts players by scale, writes the three largest into the fixed rows and writes the
 * row for the mouse whose view the local client owns, also passing its kills to
 * GameKillsController.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using UnityEngine;

namespace Weltelio
{
    public class TopPlayersControllerView : MonoBehaviour
    {

        private static TopPlayersControllerView _instance;
        public static TopPlayersControllerView Instance { get => _instance; private set => _instance = value; }

        [Header("Settable fields")]    
        [SerializeField] private Transform _mainContent;

        [Space]   
        [SerializeField] private PlayerInfoView _player1;
        [SerializeField] private PlayerInfoView _player2;
        [SerializeField] private PlayerInfoView _player3;
        [SerializeField] private PlayerInfoView _playerMe;     


        private void Awake()
        {
            if (_instance != null)
            {
                Destroy(this);
                return;
            }

            _instance = this;
        }

        private void Start()
        {
            StartCoroutine(WaitTopPlayersControllerIe());
        }

        private IEnumerator WaitTopPlayersControllerIe()
        {
            // Polls once per frame, since the singletons may not have run Awake yet when this
            // Start runs.
            while (TopPlayersController.Instance == null || GameController.Instance == null)
            {
                yield return null;
            }

            // Subscribing before all players arrive means updates can refresh rows while the panel
            // is still hidden.
            TopPlayersController.Instance.AddOnChangedValues(OnChangedValues);

            // With AmountPlayers of 4 this loop ends in the first frame the controller holds 4
            // slots.
            while (GameController.Instance == null || TopPlayersController.Instance.Length < GameController.Instance.AmountPlayers)
            {
                yield return null;
            }

            Init();
        }
       

        private void Init()
        {              
            var listData = new List<TopPlayerData>();
            var topPlayerControllerLength = TopPlayersController.Instance.Length;

            for (var i = 0; i < topPlayerControllerLength; i++)
            {
                var dataTopPlayers = TopPlayersController.Instance.GetDataPlayerByIndex(i);
                listData.Add(dataTopPlayers);

                var photonView = PhotonNetwork.GetPhotonView(dataTopPlayers.ViewId);
                // A view owned by the local actor marks this client's own mouse; views not found
                // locally are skipped.
                if (photonView != null)
                    if (photonView.OwnerActorNr == PhotonNetwork.LocalPlayer.ActorNumber)
                    {
                        UpdateActualPlayer(_playerMe, dataTopPlayers);
                    }
                   
            }

            // UpdateElementsView writes the me row again along with the top three.
            UpdateElementsView(listData);
            _mainContent.gameObject.SetActive(true);
        }

        private PlayerInfoView GetInstancePrefab(string playerName, int viewId, Color color)
        {
            // Loads the prefab stored under Resources as PlayerInfoView, instantiates it with the
            // given name, id and color, and parents it to this transform while keeping its world
            // position.
            var prefab = Resources.Load<PlayerInfoView>("PlayerInfoView");

            var inst = Instantiate(prefab);
            inst.SetName(playerName);
            inst.SetViewId(viewId);
            inst.SetColor(color);

            inst.transform.SetParent(transform);
            return inst;
        }

        private void OnChangedValues()
        {
            var listData = new List<TopPlayerData>();
            var topPlayerControllerLength = TopPlayersController.Instance.Length;

            for (var i = 0; i < topPlayerControllerLength; i++)
            {
                var dataTopPlayers = TopPlayersController.Instance.GetDataPlayerByIndex(i);
                listData.Add(dataTopPlayers);             
            }

            UpdateElementsView(listData);
        }

        private void UpdateElementsView(List<TopPlayerData> list)
        {
            // OrderByDescending is stable, so mice with equal scale keep their registration order;
            // scales 1.2, 2.0, 1.2 give rows 2.0, then the first 1.2, then the second.
            var sortList = list.OrderByDescending(u => u.Scale).ToList();

            // With fewer than three players, the rows left over keep what they showed.
            if (sortList.Count > 0)
                UpdateActualPlayer(_player1, sortList[0]);
            if (sortList.Count > 1)
                UpdateActualPlayer(_player2, sortList[1]);
            if (sortList.Count > 2)
                UpdateActualPlayer(_player3, sortList[2]);

            // Stops at the first owned view, so only one me-row update and one kill-count update
            // happen.
            foreach(var data in sortList)
            {
                var photonView = PhotonNetwork.GetPhotonView(data.ViewId);
                if (photonView != null)
                    if(photonView.OwnerActorNr == PhotonNetwork.LocalPlayer.ActorNumber)
                    {
                        UpdateActualPlayer(_playerMe, data);
                        GameKillsController.Instance.OnChangedAmountKills(data.Kills);
                        break;
                    }
                       
            }

            
        }

        /// <summary>
        /// Writes every field of data into the row; SetScale rounds the shown value.
        /// </summary>
        private void UpdateActualPlayer(PlayerInfoView playerInfoView, TopPlayerData data)
        {


            playerInfoView.SetViewId(data.ViewId);
            playerInfoView.SetName(data.Name);
            playerInfoView.SetKills(data.Kills);
            playerInfoView.SetColor(data.Color);
            playerInfoView.SetScale(data.Scale);
        }

    
    }
}
