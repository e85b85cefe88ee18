// Stand-in for Photon.Pun.PhotonView: a networked object's id. As in PUN, a view id is its owner's
// actor number times 1000 plus a count.
using UnityEngine;

namespace Photon.Pun
{
    public class PhotonView : MonoBehaviour
    {
        private int _viewId;

        public int ViewID
        {
            get => _viewId;
            set
            {
                _viewId = value;
                PhotonNetwork.views[value] = this;
            }
        }

        public int OwnerActorNr => _viewId / 1000;
    }
}
