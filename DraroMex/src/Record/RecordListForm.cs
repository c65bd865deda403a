using System;
using System.ComponentModel;
using System.Windows.Forms;
using DraroMex.Batch;
using DraroMex.Common;
using DraroMex.Properties;
using DraroMex.Tools;
using dplib;
using Silmoon.Utility;
using Silmoon.Windows.Forms;

namespace DraroMex.Record
{
    /// <summary>
    /// The records of one domain, with the batch task and the domain check for that domain. The
    /// form shows itself, so callers only construct it.
    /// </summary>
    public class RecordListForm : ScrollForm
    {
        private GBC _g;
        private int _domainID;
        private string _domain;
        private Domain[] _domainBuff;

        public RecordListForm(GBC g, int domainID, string domain, Domain[] domainBuff)
        {
            _g = g;
            _domainID = domainID;
            _domain = domain;
            _domainBuff = domainBuff;
            InitializeComponent();
            this.Icon = Resources.dnspod_software;
            this.Text += "域名:" + domain + "(" + domainID + ")";
            FillList();
            this.Show();
        }

        private void FillList()
        {
            ctlRecordListView.BeginUpdate();
            ctlRecordListView.Items.Clear();
            foreach (RecordInfo r in _g._dnspod.GetRecords(_domainID).Records)
            {
                ctlRecordListView.Items.Add(new ListViewItem(new string[] { r.Subname, r.Type.ToString(), r.Isp, r.Value,
                    r.TTL.ToString(), r.MXLevel.ToString(), r.Enable ? "启用" : "暂停" }));
            }
            ctlRecordListView.EndUpdate();
        }

        private void 批量任务TToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new RecordTaskForm(_g, _domainID, _domain, _domainBuff);
        }

        private void 域名检查CToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new DNSCheckAndQueryForm(_domain);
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.功能FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.批量任务TToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.域名检查CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctlRecordListView = new Silmoon.Windows.Controls.DoubleBufferListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.功能FToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(624, 25);
            this.menuStrip1.TabIndex = 0;
            // 
            // 功能FToolStripMenuItem
            // 
            this.功能FToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.批量任务TToolStripMenuItem,
            this.域名检查CToolStripMenuItem});
            this.功能FToolStripMenuItem.Name = "功能FToolStripMenuItem";
            this.功能FToolStripMenuItem.Text = "功能(&F)";
            // 
            // 批量任务TToolStripMenuItem
            // 
            this.批量任务TToolStripMenuItem.Name = "批量任务TToolStripMenuItem";
            this.批量任务TToolStripMenuItem.Text = "批量任务(&T)";
            this.批量任务TToolStripMenuItem.Click += new System.EventHandler(this.批量任务TToolStripMenuItem_Click);
            // 
            // 域名检查CToolStripMenuItem
            // 
            this.域名检查CToolStripMenuItem.Name = "域名检查CToolStripMenuItem";
            this.域名检查CToolStripMenuItem.Text = "域名检查和诊断(&C)";
            this.域名检查CToolStripMenuItem.Click += new System.EventHandler(this.域名检查CToolStripMenuItem_Click);
            // 
            // ctlRecordListView
            // 
            this.ctlRecordListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.ctlRecordListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlRecordListView.FullRowSelect = true;
            this.ctlRecordListView.HideSelection = false;
            this.ctlRecordListView.Location = new System.Drawing.Point(0, 25);
            this.ctlRecordListView.Name = "ctlRecordListView";
            this.ctlRecordListView.Size = new System.Drawing.Size(624, 336);
            this.ctlRecordListView.TabIndex = 1;
            this.ctlRecordListView.UseCompatibleStateImageBehavior = false;
            this.ctlRecordListView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "主机记录";
            this.columnHeader1.Width = 90;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "记录类型";
            this.columnHeader2.Width = 70;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "线路类型";
            this.columnHeader3.Width = 90;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "记录值";
            this.columnHeader4.Width = 160;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "TTL";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "MX优先级";
            this.columnHeader6.Width = 70;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "状态";
            // 
            // RecordListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 361);
            this.Controls.Add(this.ctlRecordListView);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "RecordListForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "记录列表 - ";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MenuStrip menuStrip1;
        private ToolStripMenuItem 功能FToolStripMenuItem;
        private ToolStripMenuItem 批量任务TToolStripMenuItem;
        private ToolStripMenuItem 域名检查CToolStripMenuItem;
        private Silmoon.Windows.Controls.DoubleBufferListView ctlRecordListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        #endregion
    }
}
