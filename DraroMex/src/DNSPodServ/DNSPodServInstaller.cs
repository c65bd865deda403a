using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Silmoon.Threading;
using System.ServiceProcess;
using System.Diagnostics;
using Silmoon.Service;

namespace DraroMex.DNSPodServ
{
    /// <summary>
    /// Agreement dialog that installs and starts, or removes, the background DNS update service
    /// through the worker executable.
    /// </summary>
    public class DNSPodServInstaller : Form
    {
        DynamicDNSManagerForm f;
        public DNSPodServInstaller(DynamicDNSManagerForm f)
        {
            this.f = f;
            InitializeComponent();
        }


        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            button1.Enabled = checkBox1.Checked;
        }

        private void DNSPodServInstaller_Load(object sender, EventArgs e)
        {
            // Counts as installed only when both the service exists and its executable is in the
            // system folder's dnspod directory; otherwise the button offers install.
            if (ServiceControl.IsExisted("dnspodserv") && System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\dnspod\\dnspodserv.exe"))
            {
                button1.Text = "卸载(&U)";
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Disabled first so a second click cannot start another run while the worker thread is
            // busy.
            button1.Enabled = false;
            Threads.ExecAsync(new ThreadStart(InstallOrUninstall));
        }
        /// <summary>
        /// Runs off the UI thread; every exception is swallowed, so a failed run leaves the button
        /// disabled with its last status text.
        /// </summary>
        private void InstallOrUninstall()
        {
            try
            {
                if (ServiceControl.IsExisted("dnspodserv") && System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\dnspod\\dnspodserv.exe"))
                {
                    button1.Text = "卸载中...";
                    ProcessStartInfo info = new ProcessStartInfo(Application.StartupPath + "\\DNSPodBackgroundWorker.exe", "uninstall dnspodserv /path:" + Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\dnspod\\");
                    info.WindowStyle = ProcessWindowStyle.Hidden;
                    Process p = Process.Start(info);
                    // Waits for the worker to finish so the existence check below sees the result.
                    p.WaitForExit();
                    p.Close();
                    button1.Text = "已经卸载";
                }
                else
                {
                    button1.Text = "安装中...";
                    ProcessStartInfo info = new ProcessStartInfo(Application.StartupPath + "\\DNSPodBackgroundWorker.exe", "install dnspodserv /path:" + Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\dnspod\\");
                    info.WindowStyle = ProcessWindowStyle.Hidden;
                    Process p = Process.Start(info);
                    p.WaitForExit();
                    p.Close();
                    // The worker's exit code is not read; success is judged only by whether the
                    // service now exists.
                    if (ServiceControl.IsExisted("dnspodserv"))
                    {
                        ServiceController sc = new ServiceController("dnspodserv");
                        sc.Start();
                        sc.Close();
                        button1.Text = "正在启动";
                        // Gives the service five seconds to start before the manager form connects
                        // to it and opens its configuration.
                        System.Threading.Thread.Sleep(5000);
                        f.链接服务CToolStripMenuItem_Click(this, null);
                        f.服务配置SToolStripMenuItem_Click(this, null);
                        button1.Text = "已经安装";
                        Close();
                    }
                    else
                        MessageBox.Show(this, "安装失败。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception) { }
        }

        #region UI
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DNSPodServInstaller));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.ForeColor = System.Drawing.Color.Black;
            this.textBox1.Location = new System.Drawing.Point(12, 12);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(359, 199);
            this.textBox1.TabIndex = 1;
            this.textBox1.TabStop = false;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(12, 217);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(108, 16);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "我同意以上条款";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(296, 213);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "安装(&I)";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // DNSPodServInstaller
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(385, 245);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DNSPodServInstaller";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DNSPod 动态域名服务安装";
            this.Load += new System.EventHandler(this.DNSPodServInstaller_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private IContainer components = null;

        private TextBox textBox1;
        private CheckBox checkBox1;
        private Button button1;
        #endregion
    }
}
