using System;
using System.ComponentModel;
using System.Reflection;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace DraroMex.Tests
{
    public class TrayTests : IDisposable
    {
        const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        public void Dispose()
        {
            FormHost.CloseAll();
        }

        static bool HasRunEntry()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunKey))
                return key != null && key.GetValue("DNSPodTray") != null;
        }

        [Fact]
        public void TrayShowsServiceStateTogglesAutorunAndExitsOnCommand()
        {
            Silmoon.Windows.Win32.Settings.DelAutoRun("DNSPodTray");
            FormHost host = new FormHost(() => Application.Run(new DraroMex.Tray.Tray()));
            DraroMex.Tray.Tray tray = FormHost.Find<DraroMex.Tray.Tray>();
            NotifyIcon icon = FormHost.Field<NotifyIcon>(tray, "ctlDNSPodTray");

            // This machine has no service manager, so the poll finds no DNSPodServ.
            Assert.True(FormHost.WaitFor(() => icon.Text.Contains("未安装 DNSPodServ")), icon.Text);

            // The menu opened before the service is seen hides its control; once the poll has seen
            // the service stopped, the menu offers to start it.
            ToolStripMenuItem start = FormHost.Field<ToolStripMenuItem>(tray, "启动SToolStripMenuItem");
            Action openMenu = () => tray.Invoke(new Action(() => tray.GetType().GetMethod("contextMenuStrip1_Opening", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tray, new object[] { null, new CancelEventArgs() })));
            openMenu();
            Assert.False(start.Available);
            typeof(DraroMex.Tray.Tray).GetField("serviceState", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tray, 0);
            openMenu();
            Assert.True(start.Available && FormHost.Field<ToolStripMenuItem>(tray, "dNSPod服务SToolStripMenuItem").Enabled);
            Assert.Equal("启动(&S)", start.Text);

            FormHost.Click(tray, "自动启动AToolStripMenuItem");
            Assert.True(FormHost.WaitFor(HasRunEntry));
            FormHost.Click(tray, "自动启动AToolStripMenuItem");
            Assert.True(FormHost.WaitFor(() => !HasRunEntry()));

            using (TcpClient client = new TcpClient("127.0.0.1", 45783))
                client.GetStream().Write(Encoding.UTF8.GetBytes("exitapp"), 0, 7);
            Assert.True(host.WaitForExit(10000), "exitapp did not end the message loop");

            // The tray's poll thread lives as long as its process, here the test run's: with its icon
            // hidden (on the forms' thread, which made it) it no longer touches a window when a later
            // test turns the cross-thread check on.
            Assert.True(new FormHost(() => icon.Visible = false).WaitForExit(5000));
        }
    }
}
