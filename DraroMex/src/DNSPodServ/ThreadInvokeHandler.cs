using Silmoon.Net;

namespace DraroMex.DNSPodServ
{
    /// <summary>
    /// Hands a received SMMP packet to the UI thread.
    /// </summary>
    public delegate void ThreadInvokeHandler(SmmpPacket packet, __listen__readSmmp tcpReader);
}
