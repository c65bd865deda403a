namespace DraroMex.DNSPodServ
{
    partial class DynamicDNSManagerForm
    {
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 文件FToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 退出XToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 服务SToolStripMenuItem;
        private Silmoon.Windows.Controls.DoubleBufferListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem 控制CToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 链接服务CToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel ctlsStatusText;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 添加动态记录AToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除动态记录DToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 刷新动态记录RToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 重启服务RToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 服务配置SToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 安装服务IToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 保存SToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 保存并应用AToolStripMenuItem;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.文件FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.退出XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.服务SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.服务配置SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.安装服务IToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.控制CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.链接服务CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.重启服务RToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listView1 = new Silmoon.Windows.Controls.DoubleBufferListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.刷新动态记录RToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.添加动态记录AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除动态记录DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.ctlsStatusText = new System.Windows.Forms.ToolStripStatusLabel();
            this.保存SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存并应用AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.文件FToolStripMenuItem,
            this.服务SToolStripMenuItem,
            this.控制CToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(669, 25);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 文件FToolStripMenuItem
            // 
            this.文件FToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.保存SToolStripMenuItem,
            this.保存并应用AToolStripMenuItem,
            this.退出XToolStripMenuItem});
            this.文件FToolStripMenuItem.Name = "文件FToolStripMenuItem";
            this.文件FToolStripMenuItem.Size = new System.Drawing.Size(58, 21);
            this.文件FToolStripMenuItem.Text = "文件(&F)";
            // 
            // 退出XToolStripMenuItem
            // 
            this.退出XToolStripMenuItem.Name = "退出XToolStripMenuItem";
            this.退出XToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.退出XToolStripMenuItem.Text = "退出(&X)";
            this.退出XToolStripMenuItem.Click += new System.EventHandler(this.退出XToolStripMenuItem_Click);
            // 
            // 服务SToolStripMenuItem
            // 
            this.服务SToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.服务配置SToolStripMenuItem,
            this.安装服务IToolStripMenuItem});
            this.服务SToolStripMenuItem.Name = "服务SToolStripMenuItem";
            this.服务SToolStripMenuItem.Size = new System.Drawing.Size(59, 21);
            this.服务SToolStripMenuItem.Text = "服务(&S)";
            // 
            // 服务配置SToolStripMenuItem
            // 
            this.服务配置SToolStripMenuItem.Enabled = false;
            this.服务配置SToolStripMenuItem.Name = "服务配置SToolStripMenuItem";
            this.服务配置SToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.服务配置SToolStripMenuItem.Text = "动态域名服务配置(&S)";
            this.服务配置SToolStripMenuItem.Click += new System.EventHandler(this.服务配置SToolStripMenuItem_Click);
            // 
            // 安装服务IToolStripMenuItem
            // 
            this.安装服务IToolStripMenuItem.Name = "安装服务IToolStripMenuItem";
            this.安装服务IToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.安装服务IToolStripMenuItem.Text = "安装动态域名服务(&I)";
            this.安装服务IToolStripMenuItem.Click += new System.EventHandler(this.安装服务IToolStripMenuItem_Click);
            // 
            // 控制CToolStripMenuItem
            // 
            this.控制CToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.链接服务CToolStripMenuItem,
            this.重启服务RToolStripMenuItem});
            this.控制CToolStripMenuItem.Name = "控制CToolStripMenuItem";
            this.控制CToolStripMenuItem.Size = new System.Drawing.Size(60, 21);
            this.控制CToolStripMenuItem.Text = "控制(&C)";
            // 
            // 链接服务CToolStripMenuItem
            // 
            this.链接服务CToolStripMenuItem.Name = "链接服务CToolStripMenuItem";
            this.链接服务CToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.链接服务CToolStripMenuItem.Text = "连接动态域名服务(&C)";
            this.链接服务CToolStripMenuItem.Click += new System.EventHandler(this.链接服务CToolStripMenuItem_Click);
            // 
            // 重启服务RToolStripMenuItem
            // 
            this.重启服务RToolStripMenuItem.Name = "重启服务RToolStripMenuItem";
            this.重启服务RToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.重启服务RToolStripMenuItem.Text = "重启服务(&R)";
            this.重启服务RToolStripMenuItem.Click += new System.EventHandler(this.重启服务RToolStripMenuItem_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(0, 25);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(669, 418);
            this.listView1.TabIndex = 2;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "主机名";
            this.columnHeader1.Width = 110;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "域名";
            this.columnHeader2.Width = 160;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "线路";
            this.columnHeader3.Width = 90;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "记录类型";
            this.columnHeader4.Width = 90;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "启用";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "标记";
            this.columnHeader6.Width = 90;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.刷新动态记录RToolStripMenuItem,
            this.添加动态记录AToolStripMenuItem,
            this.删除动态记录DToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(166, 70);
            // 
            // 刷新动态记录RToolStripMenuItem
            // 
            this.刷新动态记录RToolStripMenuItem.Enabled = false;
            this.刷新动态记录RToolStripMenuItem.Name = "刷新动态记录RToolStripMenuItem";
            this.刷新动态记录RToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.刷新动态记录RToolStripMenuItem.Text = "刷新动态记录(&R)";
            this.刷新动态记录RToolStripMenuItem.Click += new System.EventHandler(this.刷新动态记录RToolStripMenuItem_Click);
            // 
            // 添加动态记录AToolStripMenuItem
            // 
            this.添加动态记录AToolStripMenuItem.Enabled = false;
            this.添加动态记录AToolStripMenuItem.Name = "添加动态记录AToolStripMenuItem";
            this.添加动态记录AToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.添加动态记录AToolStripMenuItem.Text = "添加动态记录(&A)";
            this.添加动态记录AToolStripMenuItem.Click += new System.EventHandler(this.添加动态记录AToolStripMenuItem_Click);
            // 
            // 删除动态记录DToolStripMenuItem
            // 
            this.删除动态记录DToolStripMenuItem.Enabled = false;
            this.删除动态记录DToolStripMenuItem.Name = "删除动态记录DToolStripMenuItem";
            this.删除动态记录DToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.删除动态记录DToolStripMenuItem.Text = "删除动态记录(&D)";
            this.删除动态记录DToolStripMenuItem.Click += new System.EventHandler(this.删除动态记录DToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctlsStatusText});
            this.statusStrip1.Location = new System.Drawing.Point(0, 421);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(669, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // ctlsStatusText
            // 
            this.ctlsStatusText.Name = "ctlsStatusText";
            this.ctlsStatusText.Size = new System.Drawing.Size(272, 17);
            this.ctlsStatusText.Text = "DNSPodServ Dynamic Task Manager Ready...";
            // 
            // 保存SToolStripMenuItem
            // 
            this.保存SToolStripMenuItem.Name = "保存SToolStripMenuItem";
            this.保存SToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.保存SToolStripMenuItem.Text = "保存(&S)";
            this.保存SToolStripMenuItem.Click += new System.EventHandler(this.保存SToolStripMenuItem_Click);
            // 
            // 保存并应用AToolStripMenuItem
            // 
            this.保存并应用AToolStripMenuItem.Name = "保存并应用AToolStripMenuItem";
            this.保存并应用AToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.保存并应用AToolStripMenuItem.Text = "保存并应用(&A)";
            this.保存并应用AToolStripMenuItem.Click += new System.EventHandler(this.保存并应用AToolStripMenuItem_Click);
            // 
            // DynamicDNSManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(669, 443);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "DynamicDNSManagerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DNSPod 动态域名解析管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DynamicDNSManagerForm_FormClosing);
            this.Load += new System.EventHandler(this.DynamicDNSManagerForm_Load);
            this.Shown += new System.EventHandler(this.DynamicDNSManagerForm_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
    }
}
