/*
 * Installs, updates and removes the Windows service "dnspodserv" by downloading an executable into
 * system32, running it, and driving the service through Silmoon's ServiceControl and the
 * InstallUtil and sc.exe tools. Progress is shown as balloon tips on the SysIcon of the GBC passed
 * to the constructor. SetupDNSPodServ asks the user to confirm, stops the service, moves
 * tasks.txt, removes the old registration, downloads and runs the installer program, registers
 * DNSPodServ.exe, starts the service and copies SmCon.exe. UpdateDNSPodServ follows the same path
 * but skips the confirmation, the uninstall and the registration.
 */
using System.Windows.Forms;
using Silmoon.Service;
using System.Diagnostics;
using System.Net;
using DraroMex.Common;

namespace DraroMex.Service
{
    public class DNSPodSetupClass
    {
        /// <summary>
        /// Supplies SysIcon, the notification icon that shows every progress and error balloon.
        /// </summary>
        private GBC _g;
        /// <summary>
        /// Shared by both setup paths and disposed at the end of either one; Uninstall creates its
        /// own instance instead.
        /// </summary>
        private Silmoon.Service.ServiceControl sc = new ServiceControl();

        public DNSPodSetupClass( GBC g )
        {
            this._g = g;
        }

        public void UpdateDNSPodServ()
        {
            // Any exception from stopping, downloading or starting ends the update and shows the
            // error balloon that suggests administrator rights.
            try
            {
                _g.SysIcon.ShowBalloonTip(3000, "Message", "开始升级DNSPod服务...", ToolTipIcon.Info);
                // Pauses so the first balloon is visible before the next one replaces it.
                System.Threading.Thread.Sleep(3000);
                _g.SysIcon.ShowBalloonTip(3000, "Message", "停止DNSPod服务...", ToolTipIcon.Info);
                // Not wrapped in its own try here, so a service that cannot be stopped sends
                // control straight to the error balloon.
                sc.StopService("dnspodserv");

                // Moves tasks.txt into the DNSPod folder while the service is stopped.
                UpdateTasksFile();

                _g.SysIcon.ShowBalloonTip(3000, "Message", "同步服务文件...", ToolTipIcon.Info);
                using (WebClient wc = new WebClient())
                {
                    // Saves the download under a temporary name in system32; the process below
                    // runs it and waits, and the file is deleted afterwards, with a failed delete
                    // ignored.
                    wc.DownloadFile("https://client.example/DNSPod/DNSPodServ/DNSPodServ.exe", @"c:\windows\system32\_dnspodserv.exe");
                    _g.SysIcon.ShowBalloonTip(3000, "Message", "处理服务文件...", ToolTipIcon.Info);
                    Process p = new Process();
                    p.StartInfo.FileName = @"c:\windows\system32\_dnspodserv.exe";
                    p.StartInfo.WorkingDirectory = @"c:\windows\system32\";
                    p.Start();
                    p.WaitForExit();
                    p.Close();

                    try { System.IO.File.Delete(@"c:\windows\system32\_dnspodserv.exe"); }
                    catch { }
                }
                _g.SysIcon.ShowBalloonTip(3000, "Message", "开始启动DNSPod服务...", ToolTipIcon.Info);
                sc.StartService("dnspodserv");
                _g.SysIcon.ShowBalloonTip(3000, "Message", "完成更新DNSPod服务...", ToolTipIcon.Info);
                sc.Dispose();
            }
            catch
            {
                _g.SysIcon.ShowBalloonTip(3000, "_err", "安装出错，如果是Vista/Win7系统，请尝试使用管理员权限安装！", ToolTipIcon.Error);
            }
        }



        public void SetupDNSPodServ()
        {
            try
            {
                // If the service is already registered, the user may cancel; answering Yes still
                // leads to the general confirmation, so a reinstall asks twice.
                if (Silmoon.Service.ServiceControl.IsExisted("dnspodserv"))
                {
                    if (MessageBox.Show("DNSPodServ服务已经安装，要强制重新安装一边？", "_msg", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }

                if (MessageBox.Show("开始安装DNSPodServ？这是用来解析动态域名的，如果你不需要请不要安装！", "_msg", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                _g.SysIcon.ShowBalloonTip(3000, "Message", "开始安装DNSPod服务...", ToolTipIcon.Info);
                System.Threading.Thread.Sleep(3000);
                _g.SysIcon.ShowBalloonTip(3000, "Message", "停止DNSPod服务...", ToolTipIcon.Info);
                // Stopping is best effort here, since the service may not exist yet on a first
                // install.
                try { sc.StopService("dnspodserv"); }
                catch { }

                UpdateTasksFile();

                // Passing false suppresses the "not installed" message, so a first install
                // continues silently.
                Uninstall(false);

                _g.SysIcon.ShowBalloonTip(3000, "Message", "同步服务文件...", ToolTipIcon.Info);
                using (WebClient wc = new WebClient())
                {
                    wc.DownloadFile("https://client.example/DNSPod/DNSPodServ/DNSPodServ.exe", @"c:\windows\system32\_dnspodserv.exe");

                    // Runs the downloaded program with no working directory and waits; the next
                    // step expects DNSPodServ.exe under system32\DNSPod afterwards.
                    Process p0 = new Process();
                    p0.StartInfo.FileName = @"c:\windows\system32\_dnspodserv.exe";
                    p0.Start();
                    p0.WaitForExit();
                    p0.Close();
                    _g.SysIcon.ShowBalloonTip(3000, "Message", "处理服务文件...", ToolTipIcon.Info);
                    Process p = new Process();
                    p.StartInfo.FileName = @"c:\windows\system32\DNSPod\DNSPodServ.exe";
                    // Asks the service executable to register itself as a service.
                    p.StartInfo.Arguments = " /install";
                    p.StartInfo.WorkingDirectory = @"c:\windows\system32\DNSPod\";
                    p.Start();
                    p.WaitForExit();
                    p.Close();
                    try { System.IO.File.Delete(@"c:\windows\system32\_dnspodserv.exe"); }
                    catch { }
                }
                // Waits three seconds after registration before starting the service.
                System.Threading.Thread.Sleep(3000);
                _g.SysIcon.ShowBalloonTip(3000, "Message", "开始启动DNSPod服务...", ToolTipIcon.Info);
                sc.StartService("dnspodserv");
                CopySmCon();
                _g.SysIcon.ShowBalloonTip(3000, "Message", "完成更新DNSPod服务...", ToolTipIcon.Info);
                sc.Dispose();
            }
            catch
            {
                _g.SysIcon.ShowBalloonTip(3000, "_err", "安装出错，如果是Vista/Win7系统，请尝试使用管理员权限安装！", ToolTipIcon.Error);
            }
        }

        /// <summary>
        /// Copies system32\tasks.txt into the DNSPod folder, overwriting, then deletes the
        /// original. Delete runs even when the file is absent; if Copy throws, Delete is skipped,
        /// and every error is swallowed.
        /// </summary>
        public void UpdateTasksFile()
        {
            try
            {
                if (System.IO.File.Exists(@"c:\windows\system32\tasks.txt"))
                {
                    System.IO.File.Copy(@"c:\windows\system32\tasks.txt", @"c:\windows\system32\dnspod\tasks.txt", true);
                }
                System.IO.File.Delete(@"c:\windows\system32\tasks.txt");
            }
            catch
            { }
        }

        /// <summary>
        /// Copies SmCon.exe from the DNSPod folder up into system32, overwriting; failures are
        /// ignored.
        /// </summary>
        public void CopySmCon()
        {
            try
            {
                if (System.IO.File.Exists(@"c:\windows\system32\dnspod\SmCon.exe"))
                {
                    System.IO.File.Copy(@"c:\windows\system32\dnspod\SmCon.exe", @"c:\windows\system32\SmCon.exe", true);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// With checkIsInstall true, a missing service shows an error box and returns before sc.exe
        /// runs. With false, or when the service exists, the sc.exe delete step still runs.
        /// </summary>
        public void Uninstall(bool checkIsInstall)
        {
            try
            {
                if (!Silmoon.Service.ServiceControl.IsExisted("dnspodserv"))
                {
                    if (checkIsInstall)
                    {
                        MessageBox.Show("没有安装DNSPodServ", "_msg", MessageBoxButtons.OK, MessageBoxIcon.Error );
                        return;
                    }
                }
                else
                {
                    Silmoon.Service.ServiceControl sc = new ServiceControl();
                    _g.SysIcon.ShowBalloonTip(3000, "消息", "停止DNSPod服务", ToolTipIcon.Info);

                    sc.StopService("dnspodserv");

                    ProcessStartInfo psi = new ProcessStartInfo();
                    // Unregisters the service executable with the .NET 2.0 InstallUtil and /u,
                    // waiting for it to finish.
                    psi.FileName = @"C:\WINDOWS\Microsoft.NET\Framework\v2.0.50727\InstallUtil.exe";
                    psi.Arguments = "\"c:\\windows\\system32\\DNSPod\\DNSPodServ.exe\" /u";
                    psi.WorkingDirectory = @"c:\windows\system32\";
                    Process p = new Process();
                    p.StartInfo = psi;
                    p.Start();
                    p.WaitForExit();
                    p.Close();
                    sc.Dispose();
                }
            }
            catch
            {
            }

            try
            {
                ProcessStartInfo psi1 = new ProcessStartInfo();
                psi1.FileName = @"c:\windows\system32\sc.exe";
                psi1.Arguments = " delete dnspodserv";
                // Started without waiting, so the deletion may still be running when Uninstall
                // returns.
                Process.Start(psi1);
            }
            catch
            {
            }
        }
    }
}
