using System;
using System.Configuration;
using System.Threading;
using System.Windows.Forms;
using dplib;

namespace DraroMex.Common
{
    /// <summary>
    /// What the forms share: the main window's status label and tray icon, and the DNSPod account.
    /// </summary>
    public class GBC
    {
        public ToolStripStatusLabel StatusTextLabel;
        public NotifyIcon SysIcon;
        public DNSPod _dnspod = new DNSPod(ConfigurationManager.AppSettings["DNSPodDataFile"]);

        /// <summary>
        /// Shows an error that a worker thread threw.
        /// </summary>
        public void onThreadException(object sender, ThreadExceptionEventArgs e)
        {
            MessageBox.Show(e.Exception.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowTipMsg(string msg)
        {
            SysIcon.ShowBalloonTip(3000, "消息", msg, ToolTipIcon.Info);
        }
    }
}
