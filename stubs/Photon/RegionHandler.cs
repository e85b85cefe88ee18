// Stand-in for Photon.Realtime.RegionHandler: the region list. The stand-in server has one region
// and sends no list.
namespace Photon.Realtime
{
    public class RegionHandler
    {
    }
}
