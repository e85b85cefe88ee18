// Stand-in for Photon.Pun.MonoBehaviourPun: a script on a networked object.
using UnityEngine;

namespace Photon.Pun
{
    public class MonoBehaviourPun : MonoBehaviour
    {
    }
}
