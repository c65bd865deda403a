/*
 * Runs a borderless form that hides itself and lives only as a notification-area icon tracking the
 * DNSPodServ Windows service. After the form is shown, smartWork polls the service every two
 * seconds, sets the icon and tooltip, and records the result in serviceState. The context menu
 * reads serviceState when it opens to hide, enable or relabel the start/stop item, and that item's
 * click uses it to choose between starting and stopping through sc, whose state-change event
 * raises a balloon. A TCP listener on loopback port 45783 accepts backtick-separated commands to
 * exit the app or show a message.
 */
using Silmoon.Configure;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace DraroMex.Tray
{
    public partial class Tray : Form
    {
        public Tray()
        {
            // Only loopback is bound, so only processes on the same machine can send commands to
            // the fixed port 45783.
            this.tcp.AsyncStartListen(IPAddress.Loopback, 45783);
            InitializeComponent();
            this.tcp.OnReceivedData += tcp_OnReceivedData;
            this.tcp.OnError += tcp_OnError;
            this.sc.OnServiceStateChange += sc_OnServiceStateChange;
            // Blue is shown until the first poll settles on a state.
            this.ctlDNSPodTray.Icon = DraroMex.Tray.Properties.Resources.blue_ico;
        }

        void tcp_OnError(Silmoon.Net.TcpStruct localTcpInfo, Silmoon.Net.TcpStruct remoteTcpInfo, Silmoon.Net.TcpError Error, Exception Ex, Silmoon.Net.TcpOptionType type, Silmoon.Net.ITcpReader tcpReader)
        {
        }

        void sc_OnServiceStateChange(object sender, Silmoon.Service.SmServiceEventArgs e)
        {
            // Shows the operation and its completion state reported by sc for about one second.
            this.ctlDNSPodTray.ShowBalloonTip(1000, "服务状态变更...", "DNSPodServ " + e.ServiceOption + " " + e.CompleteState, ToolTipIcon.Info);
        }

        private Silmoon.Net.SmTcp tcp = new Silmoon.Net.SmTcp();
        /// <summary>
        /// -1 means no running or stopped status has been seen yet, 0 means stopped and 1 means
        /// running; the value is never set back to -1.
        /// </summary>
        private int serviceState = -1;
        private Silmoon.Service.ServiceControl sc = new Silmoon.Service.ServiceControl();

        /// <summary>
        /// Never returns, which is why Tray_Shown hands it to ExecAsync instead of calling it
        /// directly.
        /// </summary>
        private void smartWork()
        {
            while (true)
            {

                try
                {
                    if (Silmoon.Service.ServiceControl.IsExisted("DNSPodServ"))
                    {
                        using (System.ServiceProcess.ServiceController c = new System.ServiceProcess.ServiceController("DNSPodServ"))
                        {
                            c.Refresh();
                            // Pending states such as starting or stopping match neither branch, so
                            // the icon, tooltip and serviceState keep their previous values.
                            if (c.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                            {
                                serviceState = 1;
                                this.ctlDNSPodTray.Text = "DNSPod托盘工具\r\nDNSPodServ服务正在运行...";
                                this.ctlDNSPodTray.Icon = DraroMex.Tray.Properties.Resources.green_ico;
                                // The brief green flash makes the icon blink once per poll while
                                // the service runs, roughly every 2.1 seconds.
                                System.Threading.Thread.Sleep(100);
                                this.ctlDNSPodTray.Icon = DraroMex.Tray.Properties.Resources.blue_ico;
                            }
                            else
                            {
                                if (c.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
                                {
                                    serviceState = 0;
                                    this.ctlDNSPodTray.Text = "DNSPod托盘工具\r\nDNSPodServ服务未运行...";
                                    this.ctlDNSPodTray.Icon = DraroMex.Tray.Properties.Resources.red_ico;
                                }
                            }
                        }
                    }
                    else
                    {
                        // serviceState is left unchanged here, so the menu keeps acting on the
                        // last seen state.
                        this.ctlDNSPodTray.Icon = DraroMex.Tray.Properties.Resources.blue_ico;
                        this.ctlDNSPodTray.Text = "DNSPod托盘工具\r\n未安装 DNSPodServ...";
                    }

                    // The catch path skips this pause, so after an exception the next check starts
                    // immediately.
                    System.Threading.Thread.Sleep(2000);
                }
                catch (Exception ex)
                {
                    this.ctlDNSPodTray.Icon = DraroMex.Tray.Properties.Resources.yellow_ico;
                    this.ctlDNSPodTray.Text = "DNSPod托盘工具\r\n程序异常...";
                }
            }
        }

        void tcp_OnReceivedData(Silmoon.Net.TcpStruct localTcpInfo, Silmoon.Net.TcpStruct remoteTcpInfo, byte[] data, Silmoon.Net.ITcpReader tcpReader)
        {
            string s = tcp.DataEncoding.GetString(data);
            // For example "showmsg`Hello" splits into ["showmsg", "Hello"]; any text after a
            // second backtick is dropped, and unknown commands are ignored.
            string[] k = s.Split('`');
            switch (k[0])
            {
                case "exitapp":
                    Application.Exit();
                    break;
                case "showmsg":
                    if (k.Length > 1)
                        this.ctlDNSPodTray.ShowBalloonTip(3000, "消息", k[1], ToolTipIcon.Info);
                    break;
            }
        }

        private void Tray_Shown(object sender, EventArgs e)
        {
            this.Visible = false;
            // The check mark is read once here and afterwards kept in step by the click handler.
            this.自动启动AToolStripMenuItem.Checked = Silmoon.Windows.Win32.Settings.IsAutoRun("DNSPodTray");
            Silmoon.Threading.Threads.ExecAsync(new ThreadStart(this.smartWork));
        }

        private void 退出XToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void 自动启动AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem t = (ToolStripMenuItem)sender;
            // The current check mark decides the action: checked removes the entry, unchecked
            // registers this executable's path under DNSPodTray.
            if (t.Checked) Silmoon.Windows.Win32.Settings.DelAutoRun("DNSPodTray");
            else Silmoon.Windows.Win32.Settings.SetAutoRun("DNSPodTray", Application.ExecutablePath);
            t.Checked = !t.Checked;
        }

        private void 打开DNSPodOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(System.IO.Path.Combine(Application.StartupPath, "StartDNSPod.exe"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void 启动SToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Any state other than 0 sends Stop; the menu hides this item while the state is -1,
            // so from the menu it runs only with 0 or 1.
            if (serviceState == 0) sc.AsyncService("DNSPodServ", Silmoon.Service.ServiceOptions.Start);
            else sc.AsyncService("DNSPodServ", Silmoon.Service.ServiceOptions.Stop);
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Until the first poll sees a running or stopped service, the service submenu is
            // disabled and its only item hidden.
            if (serviceState == -1) { this.启动SToolStripMenuItem.Visible = false; this.dNSPod服务SToolStripMenuItem.Enabled = false; }
            else
            {
                this.启动SToolStripMenuItem.Visible = true; this.dNSPod服务SToolStripMenuItem.Enabled = true;
                if (serviceState == 0) this.启动SToolStripMenuItem.Text = "启动(&S)";
                else this.启动SToolStripMenuItem.Text = "停止(&S)";
            }
        }

        private void ctlDNSPodTray_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Same launch as the menu item: StartDNSPod.exe is expected beside this
                // executable, and a failure is shown as a message box.
                Process.Start(System.IO.Path.Combine(Application.StartupPath, "StartDNSPod.exe"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            
        }
    }
}
