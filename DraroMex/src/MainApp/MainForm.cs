using System;
using System.ComponentModel;
using System.Windows.Forms;
using DraroMex.Batch;
using DraroMex.Common;
using DraroMex.DNSPodServ;
using DraroMex.Manager;
using DraroMex.Properties;

namespace DraroMex.MainApp
{
    /// <summary>
    /// The main window: opens the client's tools, and holds the status label and tray icon that
    /// the other forms reach through GBC.
    /// </summary>
    public class MainForm : Form
    {
        private GBC _g;

        public MainForm(GBC g)
        {
            _g = g;
            InitializeComponent();
            Icon = Resources.dnspod_software;
            ctlSysIcon.Icon = Resources.dnspod_software;
            _g.StatusTextLabel = ctlsStatusText;
            _g.SysIcon = ctlSysIcon;
        }

        private void 管理域名MToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new ManagerForm(_g).Show();
        }

        private void 批量任务TToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new TaskExecuteForm(_g).Show();
        }

        private void 动态域名DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new DynamicDNSManagerForm(_g);
        }

        #region UI
        private IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.管理域名MToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.功能FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.批量任务TToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.动态域名DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.ctlsStatusText = new System.Windows.Forms.ToolStripStatusLabel();
            this.ctlSysIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.管理域名MToolStripMenuItem,
            this.功能FToolStripMenuItem,
            this.动态域名DToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(484, 25);
            this.menuStrip1.TabIndex = 0;
            // 
            // 管理域名MToolStripMenuItem
            // 
            this.管理域名MToolStripMenuItem.Name = "管理域名MToolStripMenuItem";
            this.管理域名MToolStripMenuItem.Text = "管理域名(&M)";
            this.管理域名MToolStripMenuItem.Click += new System.EventHandler(this.管理域名MToolStripMenuItem_Click);
            // 
            // 功能FToolStripMenuItem
            // 
            this.功能FToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.批量任务TToolStripMenuItem});
            this.功能FToolStripMenuItem.Name = "功能FToolStripMenuItem";
            this.功能FToolStripMenuItem.Text = "功能(&F)";
            // 
            // 批量任务TToolStripMenuItem
            // 
            this.批量任务TToolStripMenuItem.Name = "批量任务TToolStripMenuItem";
            this.批量任务TToolStripMenuItem.Text = "批量任务(&T)";
            this.批量任务TToolStripMenuItem.Click += new System.EventHandler(this.批量任务TToolStripMenuItem_Click);
            // 
            // 动态域名DToolStripMenuItem
            // 
            this.动态域名DToolStripMenuItem.Name = "动态域名DToolStripMenuItem";
            this.动态域名DToolStripMenuItem.Text = "动态域名(&D)";
            this.动态域名DToolStripMenuItem.Click += new System.EventHandler(this.动态域名DToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctlsStatusText});
            this.statusStrip1.Location = new System.Drawing.Point(0, 139);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(484, 22);
            this.statusStrip1.TabIndex = 1;
            // 
            // ctlsStatusText
            // 
            this.ctlsStatusText.Name = "ctlsStatusText";
            this.ctlsStatusText.Text = "就绪";
            // 
            // ctlSysIcon
            // 
            this.ctlSysIcon.Text = "DraroMex DNSPod 客户端";
            this.ctlSysIcon.Visible = true;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 161);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DraroMex DNSPod 客户端";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MenuStrip menuStrip1;
        private ToolStripMenuItem 管理域名MToolStripMenuItem;
        private ToolStripMenuItem 功能FToolStripMenuItem;
        private ToolStripMenuItem 批量任务TToolStripMenuItem;
        private ToolStripMenuItem 动态域名DToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel ctlsStatusText;
        private NotifyIcon ctlSysIcon;
        #endregion
    }
}
