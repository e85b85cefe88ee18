/*
 * Keeps the row of buster timers for the mouse whose view id matches Player.Instance.ViewIdMouse.
 * Start destroys whatever children the content holds, and each Add call puts a new BusterView
 * under the content, gives it its duration and picks its sprite from the runtime type of the
 * buster object.
 */
using Photon.Pun;
using UnityEngine;

namespace Weltelio
{
    public class BustersControllerView : MonoBehaviour
    {
        private static BustersControllerView _instance;
        public static BustersControllerView Instance { get => _instance; private set => _instance = value; }


        [Header("Settable fields")]       
        [SerializeField] private Transform _content;

        [Space]
        [SerializeField] private BusterView _busterViewPrefab;

        [Space]
        [SerializeField] private Sprite _accelerationBusterSprite;
        [SerializeField] private Sprite _increaseGrowthBusterSprite;
        [SerializeField] private Sprite _invulnerabilityBusterSprite;

        /// <summary>
        /// Only the first instance becomes Instance; later ones remove this component and leave
        /// their GameObject in place.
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

        private void Start()
        {
            foreach (Transform el in _content)
            {
                Destroy(el.gameObject);
            }
        }

        public void Add(PhotonView photonView, object obj, float time)
        {
            // Busters reported for any other view are ignored, so no badge is created for them.
            if (photonView.ViewID != Player.Instance.ViewIdMouse)
                return;

            var inst = Instantiate(_busterViewPrefab, _content);
            inst.SetTime(time);

            // An object of any other type gets no SetIcon call, so the new view keeps the prefab's
            // icon state.
            switch (obj)
            {
                case Acceleration acceleration:
                    inst.SetIcon(_accelerationBusterSprite);
                    break;
                case IncreaseGrowth increaseGrowth:
                    inst.SetIcon(_increaseGrowthBusterSprite);
                    break;
                case Invulnerability invulnerability:
                    inst.SetIcon(_invulnerabilityBusterSprite);
                    break;
            }

            inst.transform.localScale = Vector3.one;
        }
    }
}
