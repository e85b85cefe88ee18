/*
 * Networked scoreboard kept as parallel arrays in which index i of every array describes the same
 * mouse. The side writing the Photon stream sends all arrays and the death count on each
 * serialization, and readers replace their copies and notify listeners. OnAddMouseToGame appends a
 * slot, the kill, growth and death handlers update the slot found by view id, and the death
 * handler ends the round once a single mouse is left alive by stopping GameController's border
 * control and generators, clearing cats and announcing the winner.
 */
using Photon.Pun;
using UnityEngine;
using System;
using System.Linq;

namespace Weltelio
{
    public class TopPlayersController : MonoBehaviourPun, IPunObservable
    {
        private static TopPlayersController _instance;
        public static TopPlayersController Instance { get => _instance; private set => _instance = value; }

        /// <summary>
        /// These arrays stay the same length and aligned by index; OnAddMouseToGame extends each of
        /// them by one.
        /// </summary>
        [Header("Debug fields")]
        [SerializeField] private int[] _amountKillsByIndex;
        [SerializeField] private int[] _playerViewIdByIndex;
        [SerializeField] private string[] _playerNameByIndex;
        [SerializeField] private Color[] _playerColorByIndex;
        [SerializeField] private float[] _playerScaleByIndex;
        [SerializeField] private bool[] _playerDeadByIndex;
        /// <summary>
        /// Finishing place per slot: 0 while alive, set on death, and set to 1 for the winner.
        /// </summary>
        [SerializeField] private int[] _playerFinalNumberByIndex;
        /// <summary>
        /// Deaths so far, used both to give each dying mouse its place and to detect the last
        /// survivor.
        /// </summary>
        [SerializeField] private int _numberOfDead;

        /// <summary>
        /// Listeners run after kills, growth, deaths and each received update.
        /// </summary>
        private Action _onChangedValues;

        private void Awake()
        {
            if (_instance != null)
            {
                Destroy(this);
                return;
            }

            _instance = this;
        }

        public int Length => _playerViewIdByIndex.Length;            

        public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
        {
            // The writing side sends the eight values in a fixed order that the reading branch
            // below must match one for one.
            if (stream.IsWriting)
            {
                stream.SendNext(_playerViewIdByIndex);
                stream.SendNext(_amountKillsByIndex);
                stream.SendNext(_playerNameByIndex);
                stream.SendNext(_playerColorByIndex);
                stream.SendNext(_playerScaleByIndex);
                stream.SendNext(_playerDeadByIndex);
                stream.SendNext(_playerFinalNumberByIndex);
                stream.SendNext(_numberOfDead);              
                
                return;
            }

            // Received arrays replace local ones wholesale, so a change made here on a reading
            // client is overwritten at the next update.
            _playerViewIdByIndex = (int[])stream.ReceiveNext();
            _amountKillsByIndex = (int[])stream.ReceiveNext();
            _playerNameByIndex = (string[])stream.ReceiveNext();
            _playerColorByIndex = (Color[])stream.ReceiveNext();
            _playerScaleByIndex = (float[])stream.ReceiveNext();
            _playerDeadByIndex = (bool[])stream.ReceiveNext();
            _playerFinalNumberByIndex = (int[])stream.ReceiveNext();
            _numberOfDead = (int)stream.ReceiveNext();
           
            OnChangedValues();
        }

        public void OnPhotonInstantiate(PhotonMessageInfo info)
        {
          
        }

        public void OnKilledEnemy(int viewId)
        {
            // If the view id is not registered, index stays 0 and the first slot is changed; with
            // no slots at all the array access throws. OnLevelUp and OnMouseDead use the same
            // lookup.
            var index = 0;

            var length = _playerViewIdByIndex.Length;
            for (var i = 0; i < length; i++)
            {
                if (_playerViewIdByIndex[i] == viewId)
                {
                    index = i;
                    break;
                }
            }

            _amountKillsByIndex[index]++;
            OnChangedValues();
        }

        public void OnLevelUp(int viewId, float currentScale)
        {
            var index = 0;

            var length = _playerViewIdByIndex.Length;
            for (var i = 0; i < length; i++)
            {
                if (_playerViewIdByIndex[i] == viewId)
                {
                    index = i;
                    break;
                }
            }

            _playerScaleByIndex[index] = currentScale;
            OnChangedValues();
        }

        public void OnMouseDead(int viewId)
        {
            var index = 0;

            var length = _playerViewIdByIndex.Length;
            for (var i = 0; i < length; i++)
            {
                if (_playerViewIdByIndex[i] == viewId)
                {
                    index = i;
                    break;
                }
            }

            _playerDeadByIndex[index] = true;
            // Places count down from the player total: with 5 mice the first to die gets 5, the
            // second 4.
            _playerFinalNumberByIndex[index] = length - _numberOfDead;
            _numberOfDead++;

            OnChangedValues();

            // Checked after the increment, so with 5 mice the round ends when the fourth death
            // leaves one alive; with a single mouse its death makes the difference 0, which never
            // matches.
            if (length - _numberOfDead == 1)
            {
                GameController.Instance.StopControlSizeBorders();
                GameController.Instance.StopGenerators();

                World.Instance.ClearCatsContent();

                FindWinnerAndSendNotify();
                // Notified again so listeners see the winner's place set to 1.
                OnChangedValues();

            }
         
        }

        /// <summary>
        /// Gives place 1 to the first slot not marked dead and raises Victory for its PhotonView;
        /// if that view is not found locally no event is raised and the remaining slots are not
        /// checked.
        /// </summary>
        private void FindWinnerAndSendNotify()
        {
            var length = _playerViewIdByIndex.Length;
            for (var i = 0; i < length; i++)
            {
                if (_playerDeadByIndex[i] == false)
                {
                    _playerFinalNumberByIndex[i] = 1;                  
                    var winner = PhotonNetwork.GetPhotonView(_playerViewIdByIndex[i]);
                    if (winner == null)
                        break;

                    RaiseEvents.Victory(winner);
                    return;
                }
            }
        }

        /// <summary>
        /// Appends one slot with 0 kills, scale 1, alive and place 0, rebuilding each array through
        /// a list; listeners are not notified here. A repeated view id gets a second slot, but
        /// lookups land on the first.
        /// </summary>
        public void OnAddMouseToGame(int viewId, string playerName, Color color)
        {
            var tempViewIdByIndex = _playerViewIdByIndex.ToList();
            tempViewIdByIndex.Add(viewId);
            _playerViewIdByIndex = tempViewIdByIndex.ToArray();

            var tempAmountKillsByIndex = _amountKillsByIndex.ToList();
            tempAmountKillsByIndex.Add(0);
            _amountKillsByIndex = tempAmountKillsByIndex.ToArray();


            var tempPlayerNameByIndex = _playerNameByIndex.ToList();
            tempPlayerNameByIndex.Add(playerName);
            _playerNameByIndex = tempPlayerNameByIndex.ToArray();


            var tempPlayerColorByIndex = _playerColorByIndex.ToList();
            tempPlayerColorByIndex.Add(color);
            _playerColorByIndex = tempPlayerColorByIndex.ToArray();

            var tempPlayerScaleByIndex = _playerScaleByIndex.ToList();
            tempPlayerScaleByIndex.Add(1);
            _playerScaleByIndex = tempPlayerScaleByIndex.ToArray();

            var tempPlayerDeadByIndex = _playerDeadByIndex.ToList();
            tempPlayerDeadByIndex.Add(false);
            _playerDeadByIndex = tempPlayerDeadByIndex.ToArray();

            var tempPlayerFinalNumberByIndex = _playerFinalNumberByIndex.ToList();
            tempPlayerFinalNumberByIndex.Add(0);
            _playerFinalNumberByIndex = tempPlayerFinalNumberByIndex.ToArray();
        }

        /// <summary>
        /// Copies the slot at index into a TopPlayerData; an index outside 0 to Length - 1 throws.
        /// </summary>
        public TopPlayerData GetDataPlayerByIndex(int index)
        {
            return new TopPlayerData
                   (
                    _playerViewIdByIndex[index],
                    _playerNameByIndex[index],
                    _amountKillsByIndex[index],
                    _playerColorByIndex[index],
                    _playerScaleByIndex[index],
                    _playerDeadByIndex[index],
                    _playerFinalNumberByIndex[index]
                   );
        }

        public void AddOnChangedValues(Action callback)
        {
            _onChangedValues += callback;
        }

        public void RemoveOnChangedValues(Action callback)
        {        
            if (_onChangedValues != null)
                _onChangedValues -= callback;
        }

        private void OnChangedValues()
        {          
            if (_onChangedValues != null)
                _onChangedValues();
        }
    }
}
