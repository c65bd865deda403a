// Stand-in for the event server that the client's 管理域名 asks for a domain's id (port 45786).
// Each reply is one write; the ids come from the dplib stand-in's account data.
using System;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using dplib;

namespace DNSPodStandIns
{
    public class EventServer : LoopbackServer
    {
        private readonly string _dnspodDataFile;

        public EventServer(string dnspodDataFile) : base(45786)
        {
            _dnspodDataFile = dnspodDataFile;
        }

        protected override void Serve(NetworkStream stream)
        {
            byte[] buffer = new byte[4096];
            int n;
            while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                string request = Encoding.UTF8.GetString(buffer, 0, n);
                if (request == "receive message")
                {
                    Write(stream, "message`message:ready`to:draromex`from:eventserver`result:receive");
                    continue;
                }
                // message`message:getdata|getidbydomain|<domain>`to:dnspoddataresponser`from:draromex`result:singleQuery
                string[] args = new Silmoon.Net.MessageStruct(request).message.Split('|');
                if (args.Length == 3 && args[0] == "getdata" && args[1] == "getidbydomain")
                {
                    Write(stream, "message`message:accepted`to:draromex`from:eventserver`result:singleQuery");
                    Write(stream, "message`message:forwarded`to:draromex`from:eventserver`result:singleQuery");
                    // Domain names are matched in any case; the reply names the domain as the
                    // account holds it.
                    Domain domain = new DNSPod(_dnspodDataFile).GetDomains(DNSPod.DomainListType.mine).Domains
                        .FirstOrDefault(d => string.Equals(d.DomainName, args[2], StringComparison.OrdinalIgnoreCase));
                    string name = domain == null ? args[2] : domain.DomainName;
                    int id = domain == null ? 0 : domain.ID;
                    Write(stream, "message`message:dataresponse|" + name + "|" + id + "`to:draromex`from:dnspoddataresponser`result:singleQuery");
                }
                else
                    Write(stream, "message`message:unknown`to:draromex`from:eventserver`result:error");
            }
        }

        /// <summary>
        /// One message a write, with a pause so that the client reads each one apart.
        /// </summary>
        private static void Write(NetworkStream stream, string message)
        {
            byte[] data = Encoding.UTF8.GetBytes(message);
            stream.Write(data, 0, data.Length);
            Thread.Sleep(100);
        }
    }
}
