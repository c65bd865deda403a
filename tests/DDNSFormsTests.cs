using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DraroMex.Common;
using DraroMex.DDNS;
using Silmoon.Net;
using Xunit;

namespace DraroMex.Tests
{
    /// <summary>
    /// The forms of the older dynamic DNS service, against a socket of the test's own in that
    /// service's place.
    /// </summary>
    public class DDNSFormsTests : IDisposable
    {
        readonly TcpListener _service = new TcpListener(IPAddress.Loopback, 45782);

        public DDNSFormsTests()
        {
            _service.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _service.Start();
        }

        public void Dispose()
        {
            FormHost.CloseAll();
            Control.CheckForIllegalCrossThreadCalls = false;
            _service.Stop();
        }

        static string Receive(Socket socket)
        {
            byte[] buffer = new byte[1024];
            socket.ReceiveTimeout = 10000;
            return Encoding.UTF8.GetString(buffer, 0, socket.Receive(buffer));
        }

        [Fact]
        public void ManagerSaysOnItsOwnThreadThatItConnectedAndLogsIn()
        {
            Control.CheckForIllegalCrossThreadCalls = true;
            new FormHost(() => Application.Run(new DDNSManagerForm(new GBC())));
            DDNSManagerForm manager = FormHost.Find<DDNSManagerForm>();
            using (Socket client = _service.AcceptSocket())
            {
                Assert.StartsWith("system`login`", Receive(client));
                ToolStripStatusLabel status = FormHost.Field<ToolStripStatusLabel>(manager, "ctlsStatusText");
                Assert.True(FormHost.WaitFor(() => status.Text == "已经连接到DNSPodServ服务..."), status.Text);
            }
        }

        [Fact]
        public void AddFormClosesAndLetsGoOfTheLinkOnceTheTaskIsAdded()
        {
            SmTcp tcp = new SmTcp();
            Assert.True(tcp.ConnectTo(IPAddress.Loopback, 45782).Success);
            DialogResult result = DialogResult.None;
            using (Socket service = _service.AcceptSocket())
            {
                FormHost host = new FormHost(() => result = new AddDDNSForm(tcp).ShowDialog());
                Assert.Equal("show`getdomains", Receive(service));
                service.Send(Encoding.UTF8.GetBytes("system`text`task_return:task_is_added"));
                Assert.True(host.WaitForExit(10000), "the dialog stayed open");
                Assert.Equal(DialogResult.OK, result);
                Assert.Null(typeof(Tcp).GetField("OnReceivedData", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tcp));
                Assert.Equal("do`refreshddns", Receive(service));
            }
            tcp.Dispose();
        }
    }
}
