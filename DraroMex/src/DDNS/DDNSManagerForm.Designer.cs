namespace DraroMex.DDNS
{
    partial class DDNSManagerForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.ctlsStatusText = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.ctlsStatusInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.刷新纪录列表RToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.添加动态纪录AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除动态纪录DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.帐户AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.登陆帐户LToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.操作OToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.添加动态纪录AToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.删除动态纪录DToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.更新服务配置UToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.安装DDNS服务IToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.卸载DDNS服务UToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.强制DDNS升级FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctlsStatusText,
            this.toolStripStatusLabel1,
            this.ctlsStatusInfo});
            this.statusStrip1.Location = new System.Drawing.Point(0, 335);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(626, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // ctlsStatusText
            // 
            this.ctlsStatusText.Name = "ctlsStatusText";
            this.ctlsStatusText.Size = new System.Drawing.Size(143, 17);
            this.ctlsStatusText.Text = "连接到DNSPodServ服务...";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(427, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // ctlsStatusInfo
            // 
            this.ctlsStatusInfo.Name = "ctlsStatusInfo";
            this.ctlsStatusInfo.Size = new System.Drawing.Size(41, 17);
            this.ctlsStatusInfo.Text = "未登陆";
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(0, 24);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(626, 311);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "主机名";
            this.columnHeader1.Width = 190;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "域名";
            this.columnHeader2.Width = 217;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "TTL";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "DomainID";
            this.columnHeader4.Width = 80;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.刷新纪录列表RToolStripMenuItem,
            this.添加动态纪录AToolStripMenuItem,
            this.删除动态纪录DToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(161, 70);
            // 
            // 刷新纪录列表RToolStripMenuItem
            // 
            this.刷新纪录列表RToolStripMenuItem.Name = "刷新纪录列表RToolStripMenuItem";
            this.刷新纪录列表RToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.刷新纪录列表RToolStripMenuItem.Text = "刷新纪录列表(&R)";
            this.刷新纪录列表RToolStripMenuItem.Click += new System.EventHandler(this.刷新纪录列表RToolStripMenuItem_Click);
            // 
            // 添加动态纪录AToolStripMenuItem
            // 
            this.添加动态纪录AToolStripMenuItem.Name = "添加动态纪录AToolStripMenuItem";
            this.添加动态纪录AToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.添加动态纪录AToolStripMenuItem.Text = "添加动态纪录(&A)";
            this.添加动态纪录AToolStripMenuItem.Click += new System.EventHandler(this.添加动态纪录AToolStripMenuItem_Click);
            // 
            // 删除动态纪录DToolStripMenuItem
            // 
            this.删除动态纪录DToolStripMenuItem.Name = "删除动态纪录DToolStripMenuItem";
            this.删除动态纪录DToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.删除动态纪录DToolStripMenuItem.Text = "删除动态纪录(&D)";
            this.删除动态纪录DToolStripMenuItem.Click += new System.EventHandler(this.删除动态纪录DToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.帐户AToolStripMenuItem,
            this.操作OToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(626, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 帐户AToolStripMenuItem
            // 
            this.帐户AToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.登陆帐户LToolStripMenuItem});
            this.帐户AToolStripMenuItem.Name = "帐户AToolStripMenuItem";
            this.帐户AToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.帐户AToolStripMenuItem.Text = "帐户(&A)";
            // 
            // 登陆帐户LToolStripMenuItem
            // 
            this.登陆帐户LToolStripMenuItem.Name = "登陆帐户LToolStripMenuItem";
            this.登陆帐户LToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.登陆帐户LToolStripMenuItem.Text = "登陆帐户(&L)";
            this.登陆帐户LToolStripMenuItem.Click += new System.EventHandler(this.登陆帐户LToolStripMenuItem_Click);
            // 
            // 操作OToolStripMenuItem
            // 
            this.操作OToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.添加动态纪录AToolStripMenuItem1,
            this.删除动态纪录DToolStripMenuItem1,
            this.更新服务配置UToolStripMenuItem,
            this.toolStripSeparator1,
            this.安装DDNS服务IToolStripMenuItem,
            this.卸载DDNS服务UToolStripMenuItem,
            this.强制DDNS升级FToolStripMenuItem});
            this.操作OToolStripMenuItem.Name = "操作OToolStripMenuItem";
            this.操作OToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.操作OToolStripMenuItem.Text = "操作(&O)";
            // 
            // 添加动态纪录AToolStripMenuItem1
            // 
            this.添加动态纪录AToolStripMenuItem1.Name = "添加动态纪录AToolStripMenuItem1";
            this.添加动态纪录AToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.添加动态纪录AToolStripMenuItem1.Text = "添加动态纪录(&A)";
            this.添加动态纪录AToolStripMenuItem1.Click += new System.EventHandler(this.添加动态纪录AToolStripMenuItem1_Click);
            // 
            // 删除动态纪录DToolStripMenuItem1
            // 
            this.删除动态纪录DToolStripMenuItem1.Name = "删除动态纪录DToolStripMenuItem1";
            this.删除动态纪录DToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.删除动态纪录DToolStripMenuItem1.Text = "删除动态纪录(&D)";
            this.删除动态纪录DToolStripMenuItem1.Click += new System.EventHandler(this.删除动态纪录DToolStripMenuItem1_Click);
            // 
            // 更新服务配置UToolStripMenuItem
            // 
            this.更新服务配置UToolStripMenuItem.Name = "更新服务配置UToolStripMenuItem";
            this.更新服务配置UToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.更新服务配置UToolStripMenuItem.Text = "更新服务配置(&U)";
            this.更新服务配置UToolStripMenuItem.Click += new System.EventHandler(this.更新服务配置UToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
            // 
            // 安装DDNS服务IToolStripMenuItem
            // 
            this.安装DDNS服务IToolStripMenuItem.Name = "安装DDNS服务IToolStripMenuItem";
            this.安装DDNS服务IToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.安装DDNS服务IToolStripMenuItem.Text = "安装DDNS服务(&I)";
            this.安装DDNS服务IToolStripMenuItem.Click += new System.EventHandler(this.安装DDNS服务IToolStripMenuItem_Click);
            // 
            // 卸载DDNS服务UToolStripMenuItem
            // 
            this.卸载DDNS服务UToolStripMenuItem.Name = "卸载DDNS服务UToolStripMenuItem";
            this.卸载DDNS服务UToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.卸载DDNS服务UToolStripMenuItem.Text = "卸载DDNS服务(&U)";
            this.卸载DDNS服务UToolStripMenuItem.Click += new System.EventHandler(this.卸载DDNS服务UToolStripMenuItem_Click);
            // 
            // 强制DDNS升级FToolStripMenuItem
            // 
            this.强制DDNS升级FToolStripMenuItem.Name = "强制DDNS升级FToolStripMenuItem";
            this.强制DDNS升级FToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.强制DDNS升级FToolStripMenuItem.Text = "强制DDNS升级(&F)";
            this.强制DDNS升级FToolStripMenuItem.Visible = false;
            this.强制DDNS升级FToolStripMenuItem.Click += new System.EventHandler(this.强制DDNS升级FToolStripMenuItem_Click);
            // 
            // DDNSManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(626, 357);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "DDNSManagerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "动态域名管理";
            this.Shown += new System.EventHandler(this.DDNSManagerForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DDNSManagerForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DDNSManagerForm_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel ctlsStatusText;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel ctlsStatusInfo;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 添加动态纪录AToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除动态纪录DToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 帐户AToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 操作OToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 登陆帐户LToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 刷新纪录列表RToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 添加动态纪录AToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 删除动态纪录DToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 更新服务配置UToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 安装DDNS服务IToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 卸载DDNS服务UToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 强制DDNS升级FToolStripMenuItem;
    }
}
