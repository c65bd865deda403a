using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using DraroMex.Common;
using DraroMex.Properties;
using dplib;
using Silmoon.Utility;
using Silmoon.Windows.Forms;

namespace DraroMex.Batch
{
    /// <summary>
    /// Lists the batch tasks saved by RecordTaskForm and runs them against the account's records.
    /// </summary>
    public class TaskExecuteForm : ScrollForm
    {
        public enum _option { modify, remove }

        private GBC _g;

        public TaskExecuteForm(GBC g)
        {
            _g = g;
            InitializeComponent();
            this.Icon = Resources.dnspod_software;
            FillList();
        }

        private void FillList()
        {
            ctlTaskListView.Items.Clear();
            if (!File.Exists(Application.StartupPath + @"\tasks\tasks_list.txt")) return;
            // Each line is action|domainID|modifyFile|findFile.
            foreach (string line in File.ReadAllLines(Application.StartupPath + @"\tasks\tasks_list.txt"))
                if (line != "") ctlTaskListView.Items.Add(new ListViewItem(line.Split('|')));
        }

        private void ctlExecuteButton_Click(object sender, EventArgs e)
        {
            if (ctlTaskListView.SelectedItems.Count == 0) return;
            ListViewItem item = ctlTaskListView.SelectedItems[0];
            int count = ExecuteTask((_option)Enum.Parse(typeof(_option), item.SubItems[0].Text), int.Parse(item.SubItems[1].Text),
                item.SubItems[2].Text, item.SubItems[3].Text);
            _g.StatusTextLabel.Text = "批量任务执行完毕，处理记录" + count + "条。";
            MessageBox.Show("任务执行完毕，共处理记录" + count + "条。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Runs one task on its domain, or on every domain of the account when domainID is 0, and
        /// gives the number of records changed.
        /// </summary>
        private int ExecuteTask(_option action, int domainID, string modifyFile, string findFile)
        {
            ModifyRecordParam mp = (ModifyRecordParam)LoadParam(typeof(ModifyRecordParam), modifyFile);
            FindRecordParam fp = (FindRecordParam)LoadParam(typeof(FindRecordParam), findFile);

            ArrayList domainIDs = new ArrayList();
            if (domainID == 0)
                foreach (Domain d in _g._dnspod.GetDomains(DNSPod.DomainListType.mine).Domains) domainIDs.Add(d.ID);
            else
                domainIDs.Add(domainID);

            int count = 0;
            foreach (int id in domainIDs)
            {
                foreach (RecordInfo r in new TaskGetClass().GetTasksArray(_g._dnspod.GetRecords(id).Records, fp))
                {
                    bool done;
                    if (action == _option.remove) done = _g._dnspod.RemoveRecord(id, r.ID);
                    else done = _g._dnspod.ModifyRecord(id, ModifiedRecord(r, mp));
                    if (done) count++;
                }
            }
            return count;
        }

        /// <summary>
        /// The record as the task changes it: the whole "modify to" record, or only its fields
        /// whose flag is set. The record keeps its own ID either way.
        /// </summary>
        private static RecordInfo ModifiedRecord(RecordInfo r, ModifyRecordParam mp)
        {
            RecordInfo to = mp.FillModifyRecord;
            if (mp.FillModify)
            {
                to.ID = r.ID;
                return to;
            }
            if (mp.mSubname) r.Subname = to.Subname;
            if (mp.mType) r.Type = to.Type;
            if (mp.mISP) r.Isp = to.Isp;
            if (mp.mValue) r.Value = to.Value;
            return r;
        }

        private static object LoadParam(Type type, string file)
        {
            using (FileStream fs = File.OpenRead(Application.StartupPath + @"\tasks\" + file))
                return new XmlSerializer(type).Deserialize(fs);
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
            this.ctlTaskListView = new Silmoon.Windows.Controls.DoubleBufferListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.ctlExecuteButton = new Button();
            this.SuspendLayout();
            // 
            // ctlTaskListView
            // 
            this.ctlTaskListView.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.ctlTaskListView.FullRowSelect = true;
            this.ctlTaskListView.HideSelection = false;
            this.ctlTaskListView.Location = new Point(12, 12);
            this.ctlTaskListView.MultiSelect = false;
            this.ctlTaskListView.Name = "ctlTaskListView";
            this.ctlTaskListView.Size = new Size(420, 200);
            this.ctlTaskListView.TabIndex = 0;
            this.ctlTaskListView.UseCompatibleStateImageBehavior = false;
            this.ctlTaskListView.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "动作";
            this.columnHeader1.Width = 70;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "域名ID";
            this.columnHeader2.Width = 80;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "修改为参数";
            this.columnHeader3.Width = 120;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "查找参数";
            this.columnHeader4.Width = 120;
            // 
            // ctlExecuteButton
            // 
            this.ctlExecuteButton.Location = new Point(322, 222);
            this.ctlExecuteButton.Name = "ctlExecuteButton";
            this.ctlExecuteButton.Size = new Size(110, 32);
            this.ctlExecuteButton.TabIndex = 1;
            this.ctlExecuteButton.Text = "执行任务(&E)";
            this.ctlExecuteButton.UseVisualStyleBackColor = true;
            this.ctlExecuteButton.Click += new EventHandler(this.ctlExecuteButton_Click);
            // 
            // TaskExecuteForm
            // 
            this.AcceptButton = this.ctlExecuteButton;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(444, 266);
            this.Controls.Add(this.ctlTaskListView);
            this.Controls.Add(this.ctlExecuteButton);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "TaskExecuteForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "批量任务";
            this.ResumeLayout(false);
        }

        private Silmoon.Windows.Controls.DoubleBufferListView ctlTaskListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private Button ctlExecuteButton;
        #endregion
    }
}
