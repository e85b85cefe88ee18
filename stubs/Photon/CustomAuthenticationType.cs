// Stand-in for Photon.Realtime.CustomAuthenticationType.
namespace Photon.Realtime
{
    public enum CustomAuthenticationType
    {
        Custom,
    }
}
