/*
 * Subclasses Photon's SupportLogger and adds nothing, so it behaves the same.
 */
using Photon.Realtime;

namespace Weltelio
{
    public class NetworkSupportLogger : SupportLogger
    {
    }
}
