namespace DraroMex.Tray
{
    partial class Tray
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctlDNSPodTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dNSPod服务SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.启动SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打开DNSPodOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.自动启动AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.退出XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctlDNSPodTray
            // 
            this.ctlDNSPodTray.ContextMenuStrip = this.contextMenuStrip1;
            this.ctlDNSPodTray.Text = "DNSPod托盘工具";
            this.ctlDNSPodTray.Visible = true;
            this.ctlDNSPodTray.DoubleClick += new System.EventHandler(this.ctlDNSPodTray_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dNSPod服务SToolStripMenuItem,
            this.打开DNSPodOToolStripMenuItem,
            this.自动启动AToolStripMenuItem,
            this.退出XToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(165, 114);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // dNSPod服务SToolStripMenuItem
            // 
            this.dNSPod服务SToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.启动SToolStripMenuItem});
            this.dNSPod服务SToolStripMenuItem.Name = "dNSPod服务SToolStripMenuItem";
            this.dNSPod服务SToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.dNSPod服务SToolStripMenuItem.Text = "DNSPod服务(&S)";
            // 
            // 启动SToolStripMenuItem
            // 
            this.启动SToolStripMenuItem.Name = "启动SToolStripMenuItem";
            this.启动SToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.启动SToolStripMenuItem.Text = "启动(&S)";
            this.启动SToolStripMenuItem.Click += new System.EventHandler(this.启动SToolStripMenuItem_Click);
            // 
            // 打开DNSPodOToolStripMenuItem
            // 
            this.打开DNSPodOToolStripMenuItem.Name = "打开DNSPodOToolStripMenuItem";
            this.打开DNSPodOToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.打开DNSPodOToolStripMenuItem.Text = "启动客户端(&O)";
            this.打开DNSPodOToolStripMenuItem.Click += new System.EventHandler(this.打开DNSPodOToolStripMenuItem_Click);
            // 
            // 自动启动AToolStripMenuItem
            // 
            this.自动启动AToolStripMenuItem.Name = "自动启动AToolStripMenuItem";
            this.自动启动AToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.自动启动AToolStripMenuItem.Text = "自动启动(&A)";
            this.自动启动AToolStripMenuItem.Click += new System.EventHandler(this.自动启动AToolStripMenuItem_Click);
            // 
            // 退出XToolStripMenuItem
            // 
            this.退出XToolStripMenuItem.Name = "退出XToolStripMenuItem";
            this.退出XToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.退出XToolStripMenuItem.Text = "退出图标(&X)";
            this.退出XToolStripMenuItem.Click += new System.EventHandler(this.退出XToolStripMenuItem_Click);
            // 
            // Tray
            // 
            this.ClientSize = new System.Drawing.Size(400, 177);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Tray";
            this.Shown += new System.EventHandler(this.Tray_Shown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.NotifyIcon ctlDNSPodTray;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 退出XToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打开DNSPodOToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 自动启动AToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dNSPod服务SToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 启动SToolStripMenuItem;

        private Silmoon.Configure.IniFile ini;
    }
}
