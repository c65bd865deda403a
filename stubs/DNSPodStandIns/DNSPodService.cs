// Stand-in for the DNSPodServ dynamic DNS service that the client's 动态域名 manages (port
// 45782, SMMP). It greets each client, serves and stores its dynamic items in a file, lists the
// account's domains from the dplib stand-in's data, and answers the other commands with errmsg.
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using dplib;
using Silmoon.Net;

namespace DNSPodStandIns
{
    public class DNSPodService : LoopbackServer
    {
        private readonly string _dnspodDataFile;
        private readonly string _itemsFile;

        public DNSPodService(string dnspodDataFile, string itemsFile) : base(45782)
        {
            _dnspodDataFile = dnspodDataFile;
            _itemsFile = itemsFile;
        }

        protected override void Serve(NetworkStream stream)
        {
            SmmpPacket hello = new SmmpPacket(true);
            hello.Messages.Add("smmp", SmmpPacket.RequireLinkMessage);
            hello.WriteTo(stream);

            SmmpPacket request;
            while ((request = SmmpPacket.ReadFrom(stream)) != null)
            {
                switch (request.Messages["cmd"])
                {
                    case "getrecordxml":
                        Reply(stream, request, "returnrecordxml", null, File.ReadAllText(_itemsFile, Encoding.UTF8));
                        break;
                    case "getdomains":
                        string[] names = new DNSPod(_dnspodDataFile).GetDomains(DNSPod.DomainListType.mine).Domains.Select(d => d.DomainName).ToArray();
                        Reply(stream, request, "returndomains", null, string.Join("\r\n", names));
                        break;
                    case "setrecordxml":
                        lock (this) File.WriteAllText(_itemsFile, Encoding.UTF8.GetString(request.ContentBuffer), Encoding.UTF8);
                        break;
                    case "ddnsreload":
                        Reply(stream, request, "errmsg", "已重新加载动态域名配置", "");
                        break;
                    case "setaccount":
                        Reply(stream, request, "errmsg", "已设置DNSPod帐户 " + request.Messages["login"], "");
                        break;
                    default:
                        Reply(stream, request, "errmsg", "不支持的命令 " + request.Messages["cmd"], "");
                        break;
                }
            }
        }

        private static void Reply(NetworkStream stream, SmmpPacket request, string cmd, string message, string content)
        {
            SmmpPacket reply = new SmmpPacket(true);
            reply.MessageID = request.MessageID;
            reply.Messages.Add("cmd", cmd);
            if (message != null) reply.Messages.Add("message", message);
            reply.ContentBuffer = Encoding.UTF8.GetBytes(content);
            reply.WriteTo(stream);
        }
    }
}
