// Stand-in for the domain check server of the client's 域名检查 (port 19561): for "<domain>\r\n"
// it answers once, from a file of domain registrations, in the layout the client reads: lines 5
// to 13 "label： value", notes from line 16 up to a line starting with "-".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;

namespace DNSPodStandIns
{
    public class CheckServer : LoopbackServer
    {
        private readonly string _registrationsFile;

        public CheckServer(string registrationsFile) : base(19561)
        {
            _registrationsFile = registrationsFile;
        }

        protected override void Serve(NetworkStream stream)
        {
            byte[] buffer = new byte[4096];
            int n = stream.Read(buffer, 0, buffer.Length);
            string name = Encoding.UTF8.GetString(buffer, 0, n).Trim();
            byte[] reply = Encoding.UTF8.GetBytes(Reply(name, DateTime.Today));
            stream.Write(reply, 0, reply.Length);
        }

        public string Reply(string name, DateTime today)
        {
            XElement d = XDocument.Load(_registrationsFile).Root.Elements("Domain")
                .FirstOrDefault(e => string.Equals((string)e.Attribute("Name"), name, StringComparison.OrdinalIgnoreCase));
            if (d == null) return "No match for \"" + name + "\".\n";

            DateTime expires = Date(d, "Expires");
            DateTime updated = Date(d, "Updated");
            List<string> lines = new List<string>
            {
                "Domain check", "============", "", "查询： " + name, "",
                "域名： " + (string)d.Attribute("Name"),
                "注册商： " + (string)d.Attribute("Registrar"),
                "注册日期： " + (string)d.Attribute("Registered"),
                "到期日期： " + (string)d.Attribute("Expires"),
                "最后更新： " + (string)d.Attribute("Updated"),
                "域名状态： " + (string)d.Attribute("Status"),
                "域名服务器： " + (string)d.Attribute("NameServers"),
                "到期天数： " + (expires - today).Days,
                "更新天数： " + (today - updated).Days,
                "", "诊断信息："
            };
            lines.AddRange(d.Elements("Note").Select(e => e.Value));
            lines.Add("------------");
            lines.Add("Checked " + today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            return string.Join("\n", lines) + "\n";
        }

        private static DateTime Date(XElement d, string name)
        {
            return DateTime.ParseExact((string)d.Attribute(name), "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }
}
