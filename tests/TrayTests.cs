using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using DraroMex.Tray;
using Microsoft.Win32;
using Xunit;

namespace DraroMex.Tests
{
    public class TrayTests
    {
        const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        static bool HasRunEntry()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunKey))
                return key != null && key.GetValue("DNSPodTray") != null;
        }

        [Fact]
        public void TrayShowsServiceStateTogglesAutorunAndExitsOnCommand()
        {
            Silmoon.Windows.Win32.Settings.DelAutoRun("DNSPodTray");
            FormHost host = new FormHost(() => new DraroMex.Tray.Tray());
            NotifyIcon icon = FormHost.Field<NotifyIcon>(host.Form, "ctlDNSPodTray");
            ToolStripMenuItem autorun = FormHost.Field<ToolStripMenuItem>(host.Form, "自动启动AToolStripMenuItem");

            // This machine has no service manager, so the poll finds no DNSPodServ.
            Assert.True(FormHost.WaitFor(() => icon.Text.Contains("未安装 DNSPodServ")), icon.Text);

            host.Invoke(() => autorun.PerformClick());
            Assert.True(HasRunEntry());
            host.Invoke(() => autorun.PerformClick());
            Assert.False(HasRunEntry());

            using (TcpClient client = new TcpClient("127.0.0.1", 45783))
                client.GetStream().Write(Encoding.UTF8.GetBytes("exitapp"), 0, 7);
            Assert.True(host.WaitForExit(10000), "exitapp did not end the message loop");
        }
    }
}
