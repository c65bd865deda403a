/*
 * A modal dialog that builds one batch DNS-record task for a domain and saves it to disk. Once
 * shown, it fills the main-domain list from the API on the form's thread. The analyze button
 * filters the domain's records by the checked criteria and marks the find parameters as confirmed.
 * The two modify buttons fill the modify parameters through child dialogs. Saving requires the
 * confirmations that apply, writes both parameter objects as XML files under a tasks folder, and
 * appends a line naming those files to tasks_list.txt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using dplib;
using Silmoon.Threading;
using System.Threading;
using System.Xml.Serialization;
using DraroMex.Common;
using DraroMex.Record;
using DraroMex.Properties;
using Silmoon.Utility;

namespace DraroMex.Batch
{
    public class RecordTaskForm : Silmoon.Windows.Forms.ScrollForm
    {
        private int _domainID;
        private string _domain;
        private GBC _g;
        /// <summary>
        /// Not used by this form itself; it is passed through to ModifyRecordForm.
        /// </summary>
        private Domain[] _domainBuff;

        ArrayList taskArray = new ArrayList();
        /// <summary>
        /// ShowDialog runs inside the constructor, so construction does not return until the dialog
        /// has closed.
        /// </summary>
        public RecordTaskForm(GBC g, int domainID, string domain, Domain[] domainBuff)
        {
            this._g = g;
            this._domainID = domainID;
            this._domain = domain;
            this._domainBuff = domainBuff;
            InitializeComponent();

            this.Icon = Resources.dnspod_software;
            this.Text += "域名:" + domain + "(" + domainID + ")";

            this.ShowDialog();
        }
        /// <summary>
        /// _mp is filled by the two modify dialogs, and _fp by the analyze button. option starts as
        /// modify, which matches radioButton1 being checked by default.
        /// </summary>
        private ModifyRecordParam _mp = new ModifyRecordParam();
        private FindRecordParam _fp = new FindRecordParam();
        private TaskExecuteForm._option option = TaskExecuteForm._option.modify;


        /// <summary>
        /// Each criterion checkbox only enables its input here. Its state reaches _fp as the
        /// matching f* flag when the analyze button is clicked.
        /// </summary>
        private void ctlSubNameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ctlSubDomainTextBox.Enabled = ctlSubNameCheckBox.Checked;
        }
        private void ctlRecordTypeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ctlRecordTypeDropDownList.Enabled = ctlRecordTypeCheckBox.Checked;
        }
        private void ctlISPCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ctlISPDropDownList.Enabled = ctlISPCheckBox.Checked;
        }
        private void ctlValueCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ctlValueTextBox.Enabled = ctlValueCheckBox.Checked;
        }
        private void RecordTaskForm_Shown(object sender, EventArgs e)
        {
            ctlMainDomainComboBox.Enabled = false;
            // DrawForm fills the form's controls, so it runs on the form's thread. Exceptions from
            // DrawForm go to _g.onThreadException instead of this handler.
            Silmoon.Threading.Threads.ExecAsync(delegate { this.Invoke(new ThreadStart(this.DrawForm)); }, _g.onThreadException);
        }
        /// <summary>
        /// Selecting index 0 in both drop-downs means SelectedItem is never null when the analyze
        /// handler reads it.
        /// </summary>
        private void DrawForm()
        {
            this.Text += " (" + _domain + ")";

            fillCombo();
            ctlRecordTypeDropDownList.SelectedIndex = 0;
            ctlISPDropDownList.SelectedIndex = 0;
        }
        private void fillCombo()
        {
            // This API call runs on the UI thread, because DrawForm is reached through Invoke.
            Domain[] ds = _g._dnspod.GetDomains(dplib.DNSPod.DomainListType.mine).Domains;
            foreach (Domain d in ds) ctlMainDomainComboBox.Items.Add("." + d.DomainName);
            ctlMainDomainComboBox.Text = "." + _domain;
        }
        private void ctlAnalysisTasksButton_Click(object sender, EventArgs e)
        {
            RecordInfo[] rs = _g._dnspod.GetRecords(_domainID).Records;

            RecordInfo inputInfo = new RecordInfo();
            inputInfo.Subname = ctlSubDomainTextBox.Text;
            // The list entries are numbered from 1, so the index is shifted by one. For example,
            // index 1 ("2,CNAME…") becomes RecordType value 2.
            inputInfo.Type = (RecordType)(ctlRecordTypeDropDownList.SelectedIndex + 1);
            // Isp receives the whole item text, such as "2,TEL(电信)", not just the code.
            inputInfo.Isp = ctlISPDropDownList.SelectedItem.ToString();
            inputInfo.Value = ctlValueTextBox.Text;

            TaskGetClass fl = new TaskGetClass();
            _fp.FilterInfo = inputInfo;
            _fp.fISP = ctlISPCheckBox.Checked;
            _fp.fSubname = ctlSubNameCheckBox.Checked;
            _fp.fType = ctlRecordTypeCheckBox.Checked;
            _fp.fValue = ctlValueCheckBox.Checked;
            // The matched records are used only for the count shown below. _fp keeps the criteria
            // from this click, so later edits to the fields are not saved unless the user analyzes
            // again.
            RecordInfo[] rt = fl.GetTasksArray(rs, _fp);

            _fp.Confirm = true;

            MessageBox.Show("分析完毕，符合条件的批量修改记录为" + rt.Length + "条");
        }
        private void ctlModifyButton_Click(object sender, EventArgs e)
        {
            RecordForm rf;
            // On the first use a blank RecordForm opens; after that it is pre-filled with the
            // record chosen last time.
            if (_mp.FillModifyRecord == null)
                rf = new RecordForm(_g, _domain, _domainID, true);
            else
            {
                rf = new RecordForm(_g, _domain, _mp.FillModifyRecord.Subname, _domainID, _mp.FillModifyRecord.ID, true);
                rf.FillInfo(_mp.FillModifyRecord);
            }

            if (rf.ShowDialog() == DialogResult.OK)
            {
                // label7 ("whole record") is shown and label6 is hidden, marking which kind of
                // modification is currently set.
                _mp.FillModifyRecord = rf.ReturnRecord;
                _mp.FillModify = true;
                _mp.Confirm = true;
                label6.Visible = false;
                label7.Visible = true;
            }
        }
        private void ctlSaveTasksButton_Click(object sender, EventArgs e)
        {
            // In remove mode the modify parameters are not required, but the find parameters are
            // required in both modes.
            if (!_mp.Confirm && option == TaskExecuteForm._option.modify)
            {
                MessageBox.Show("“修改为”参数错误！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!_fp.Confirm)
            {
                MessageBox.Show("“查找”参数错误，请先点击分析任务！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!Directory.Exists(Application.StartupPath + @"\tasks\")) Directory.CreateDirectory(Application.StartupPath + @"\tasks\");
            // Next excludes its upper bound, so mb is between 100000 and 999998. File.Create
            // replaces any existing file with the same name.
            int mb = new Random().Next(100000, 999999);
            FileStream fsMp = File.Create(Application.StartupPath + @"\tasks\" + mb + ".xml");
            XmlSerializer xmlMp = new XmlSerializer(typeof(ModifyRecordParam));
            xmlMp.Serialize(fsMp, _mp);

            fsMp.Close(); fsMp.Dispose();

            // The find parameters go to the next number, e.g. 123456.xml and 123457.xml.
            int fb = mb + 1;
            FileStream fsFp = File.Create(Application.StartupPath + @"\tasks\" + fb + ".xml");
            XmlSerializer xmlFp = new XmlSerializer(typeof(FindRecordParam));
            xmlFp.Serialize(fsFp, _fp);

            fsFp.Close(); fsFp.Dispose();

            int domainID = _domainID;
            // A domain ID of 0 is written when the task should apply to every domain.
            if (ctlModifyAllDomainCheckBox.Checked) domainID = 0;

            // Each line has the form option|domainID|modifyFile|findFile, for example
            // "modify|0|123456.xml|123457.xml", using the enum name.
            File.AppendAllText(Application.StartupPath + @"\tasks\tasks_list.txt", option + "|" + domainID + "|" + mb + ".xml|" + fb + ".xml\r\n");


            MessageBox.Show("保存成功(" + mb + "|" + fb + ")！\r\n你可以到域名列表的功能->批量任务中执行本任务。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ctlModifyToButton_Click(object sender, EventArgs e)
        {
            // Unlike the whole-record button, this handler sets no fields of _mp itself. It hands
            // _mp to the dialog and only switches the status labels on OK.
            ModifyRecordForm mrf = new ModifyRecordForm(_g, _domain, _domainBuff, _mp);
            if (mrf.ShowDialog() == DialogResult.OK)
            {
                label6.Visible = true;
                label7.Visible = false;
            }
        }

        /// <summary>
        /// Both radio buttons share panel1, so this handler fires when remove is selected and again
        /// when it is cleared. In remove mode both modify buttons are disabled.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            bool _flag = ((RadioButton)sender).Checked;

            ctlModifyButton.Enabled = !_flag;
            ctlModifyToButton.Enabled = !_flag;

            if (_flag) option = TaskExecuteForm._option.remove;
            else option = TaskExecuteForm._option.modify;
        }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the layout, this method wires every event handler the form uses, including
        /// Shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctlMainDomainComboBox = new ComboBox();
            this.ctlValueTextBox = new TextBox();
            this.ctlISPDropDownList = new ComboBox();
            this.label4 = new Label();
            this.ctlRecordTypeDropDownList = new ComboBox();
            this.label3 = new Label();
            this.label1 = new Label();
            this.ctlSubDomainTextBox = new TextBox();
            this.ctlSubNameCheckBox = new CheckBox();
            this.ctlRecordTypeCheckBox = new CheckBox();
            this.ctlISPCheckBox = new CheckBox();
            this.ctlValueCheckBox = new CheckBox();
            this.label5 = new Label();
            this.ctlSaveTasksButton = new Button();
            this.ctlAnalysisTasksButton = new Button();
            this.ctlModifyButton = new Button();
            this.label2 = new Label();
            this.ctlModifyToButton = new Button();
            this.ctlModifyAllDomainCheckBox = new CheckBox();
            this.label6 = new Label();
            this.label7 = new Label();
            this.panel1 = new Panel();
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.label8 = new Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctlMainDomainComboBox
            // 
            this.ctlMainDomainComboBox.BackColor = SystemColors.Control;
            this.ctlMainDomainComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctlMainDomainComboBox.FlatStyle = FlatStyle.Flat;
            this.ctlMainDomainComboBox.Font = new Font("Arial", 15F, FontStyle.Bold);
            this.ctlMainDomainComboBox.ForeColor = Color.FromArgb(41, 130, 237);
            this.ctlMainDomainComboBox.FormattingEnabled = true;
            this.ctlMainDomainComboBox.Location = new Point(231, 23);
            this.ctlMainDomainComboBox.Name = "ctlMainDomainComboBox";
            this.ctlMainDomainComboBox.Size = new Size(228, 32);
            this.ctlMainDomainComboBox.TabIndex = 22;
            // 
            // ctlValueTextBox
            // 
            this.ctlValueTextBox.Enabled = false;
            this.ctlValueTextBox.Font = new Font("Arial", 15F, FontStyle.Bold);
            this.ctlValueTextBox.ForeColor = Color.FromArgb(41, 130, 237);
            this.ctlValueTextBox.Location = new Point(93, 137);
            this.ctlValueTextBox.Name = "ctlValueTextBox";
            this.ctlValueTextBox.Size = new Size(366, 30);
            this.ctlValueTextBox.TabIndex = 21;
            // 
            // ctlISPDropDownList
            // 
            this.ctlISPDropDownList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctlISPDropDownList.Enabled = false;
            this.ctlISPDropDownList.Font = new Font("Arial", 15F, FontStyle.Bold);
            this.ctlISPDropDownList.ForeColor = Color.FromArgb(41, 130, 237);
            this.ctlISPDropDownList.FormattingEnabled = true;
            this.ctlISPDropDownList.Items.AddRange(new object[] {
            "1,DEF(默认)",
            "2,TEL(电信)",
            "3,CNC(联通)",
            "4,EDU(教育)",
            "5,CMC(移动)",
            "6,FOR(海外)"});
            this.ctlISPDropDownList.Location = new Point(93, 99);
            this.ctlISPDropDownList.Name = "ctlISPDropDownList";
            this.ctlISPDropDownList.Size = new Size(366, 32);
            this.ctlISPDropDownList.TabIndex = 20;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(15, 111);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 12);
            this.label4.TabIndex = 19;
            this.label4.Text = "线路类型";
            // 
            // ctlRecordTypeDropDownList
            // 
            this.ctlRecordTypeDropDownList.DisplayMember = "2";
            this.ctlRecordTypeDropDownList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctlRecordTypeDropDownList.Enabled = false;
            this.ctlRecordTypeDropDownList.Font = new Font("Arial", 15F, FontStyle.Bold);
            this.ctlRecordTypeDropDownList.ForeColor = Color.FromArgb(41, 130, 237);
            this.ctlRecordTypeDropDownList.FormattingEnabled = true;
            this.ctlRecordTypeDropDownList.Items.AddRange(new object[] {
            "1,A(IP指向)",
            "2,CNAME(别名记录)",
            "3,MX(邮件交换记录)",
            "4,URL(URL转向)",
            "5,NS(域名服务器)",
            "6,TXT(文本记录)",
            "7,AAAA(IPv6指向)"});
            this.ctlRecordTypeDropDownList.Location = new Point(93, 61);
            this.ctlRecordTypeDropDownList.Name = "ctlRecordTypeDropDownList";
            this.ctlRecordTypeDropDownList.Size = new Size(366, 32);
            this.ctlRecordTypeDropDownList.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(15, 73);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 12);
            this.label3.TabIndex = 17;
            this.label3.Text = "记录类型";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 37);
            this.label1.Name = "label1";
            this.label1.Size = new Size(29, 12);
            this.label1.TabIndex = 16;
            this.label1.Text = "域名";
            // 
            // ctlSubDomainTextBox
            // 
            this.ctlSubDomainTextBox.Font = new Font("Arial", 15F, FontStyle.Bold);
            this.ctlSubDomainTextBox.ForeColor = Color.FromArgb(41, 130, 237);
            this.ctlSubDomainTextBox.Location = new Point(93, 25);
            this.ctlSubDomainTextBox.Name = "ctlSubDomainTextBox";
            this.ctlSubDomainTextBox.Size = new Size(132, 30);
            this.ctlSubDomainTextBox.TabIndex = 15;
            // 
            // ctlSubNameCheckBox
            // 
            this.ctlSubNameCheckBox.AutoSize = true;
            this.ctlSubNameCheckBox.Checked = true;
            this.ctlSubNameCheckBox.CheckState = CheckState.Checked;
            this.ctlSubNameCheckBox.Font = new Font("Arial", 15F, FontStyle.Bold);
            this.ctlSubNameCheckBox.Location = new Point(465, 25);
            this.ctlSubNameCheckBox.Name = "ctlSubNameCheckBox";
            this.ctlSubNameCheckBox.Size = new Size(83, 28);
            this.ctlSubNameCheckBox.TabIndex = 23;
            this.ctlSubNameCheckBox.Text = "符合?";
            this.ctlSubNameCheckBox.UseVisualStyleBackColor = true;
            this.ctlSubNameCheckBox.CheckedChanged += new EventHandler(this.ctlSubNameCheckBox_CheckedChanged);
            // 
            // ctlRecordTypeCheckBox
            // 
            this.ctlRecordTypeCheckBox.AutoSize = true;
            this.ctlRecordTypeCheckBox.Font = new Font("Arial", 15F, FontStyle.Bold);
            this.ctlRecordTypeCheckBox.Location = new Point(465, 63);
            this.ctlRecordTypeCheckBox.Name = "ctlRecordTypeCheckBox";
            this.ctlRecordTypeCheckBox.Size = new Size(83, 28);
            this.ctlRecordTypeCheckBox.TabIndex = 24;
            this.ctlRecordTypeCheckBox.Text = "符合?";
            this.ctlRecordTypeCheckBox.UseVisualStyleBackColor = true;
            this.ctlRecordTypeCheckBox.CheckedChanged += new EventHandler(this.ctlRecordTypeCheckBox_CheckedChanged);
            // 
            // ctlISPCheckBox
            // 
            this.ctlISPCheckBox.AutoSize = true;
            this.ctlISPCheckBox.Font = new Font("Arial", 15F, FontStyle.Bold);
            this.ctlISPCheckBox.Location = new Point(465, 101);
            this.ctlISPCheckBox.Name = "ctlISPCheckBox";
            this.ctlISPCheckBox.Size = new Size(83, 28);
            this.ctlISPCheckBox.TabIndex = 25;
            this.ctlISPCheckBox.Text = "符合?";
            this.ctlISPCheckBox.UseVisualStyleBackColor = true;
            this.ctlISPCheckBox.CheckedChanged += new EventHandler(this.ctlISPCheckBox_CheckedChanged);
            // 
            // ctlValueCheckBox
            // 
            this.ctlValueCheckBox.AutoSize = true;
            this.ctlValueCheckBox.Font = new Font("Arial", 15F, FontStyle.Bold);
            this.ctlValueCheckBox.Location = new Point(465, 139);
            this.ctlValueCheckBox.Name = "ctlValueCheckBox";
            this.ctlValueCheckBox.Size = new Size(83, 28);
            this.ctlValueCheckBox.TabIndex = 26;
            this.ctlValueCheckBox.Text = "符合?";
            this.ctlValueCheckBox.UseVisualStyleBackColor = true;
            this.ctlValueCheckBox.CheckedChanged += new EventHandler(this.ctlValueCheckBox_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(21, 149);
            this.label5.Name = "label5";
            this.label5.Size = new Size(41, 12);
            this.label5.TabIndex = 27;
            this.label5.Text = "记录值";
            // 
            // ctlSaveTasksButton
            // 
            this.ctlSaveTasksButton.Location = new Point(438, 235);
            this.ctlSaveTasksButton.Name = "ctlSaveTasksButton";
            this.ctlSaveTasksButton.Size = new Size(110, 32);
            this.ctlSaveTasksButton.TabIndex = 28;
            this.ctlSaveTasksButton.Text = "保存任务(&S)";
            this.ctlSaveTasksButton.UseVisualStyleBackColor = true;
            this.ctlSaveTasksButton.Click += new EventHandler(this.ctlSaveTasksButton_Click);
            // 
            // ctlAnalysisTasksButton
            // 
            this.ctlAnalysisTasksButton.Location = new Point(322, 235);
            this.ctlAnalysisTasksButton.Name = "ctlAnalysisTasksButton";
            this.ctlAnalysisTasksButton.Size = new Size(110, 32);
            this.ctlAnalysisTasksButton.TabIndex = 29;
            this.ctlAnalysisTasksButton.Text = "分析任务(&A)";
            this.ctlAnalysisTasksButton.UseVisualStyleBackColor = true;
            this.ctlAnalysisTasksButton.Click += new EventHandler(this.ctlAnalysisTasksButton_Click);
            // 
            // ctlModifyButton
            // 
            this.ctlModifyButton.Location = new Point(193, 235);
            this.ctlModifyButton.Name = "ctlModifyButton";
            this.ctlModifyButton.Size = new Size(110, 32);
            this.ctlModifyButton.TabIndex = 30;
            this.ctlModifyButton.Text = "修改整个记录(&R)";
            this.ctlModifyButton.UseVisualStyleBackColor = true;
            this.ctlModifyButton.Click += new EventHandler(this.ctlModifyButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(365, 183);
            this.label2.Name = "label2";
            this.label2.Size = new Size(185, 12);
            this.label2.TabIndex = 31;
            this.label2.Text = "所选符合项目都是“且”运算的。";
            // 
            // ctlModifyToButton
            // 
            this.ctlModifyToButton.Location = new Point(77, 235);
            this.ctlModifyToButton.Name = "ctlModifyToButton";
            this.ctlModifyToButton.Size = new Size(110, 32);
            this.ctlModifyToButton.TabIndex = 32;
            this.ctlModifyToButton.Text = "修改单独值(&M)";
            this.ctlModifyToButton.UseVisualStyleBackColor = true;
            this.ctlModifyToButton.Click += new EventHandler(this.ctlModifyToButton_Click);
            // 
            // ctlModifyAllDomainCheckBox
            // 
            this.ctlModifyAllDomainCheckBox.AutoSize = true;
            this.ctlModifyAllDomainCheckBox.Location = new Point(416, 213);
            this.ctlModifyAllDomainCheckBox.Name = "ctlModifyAllDomainCheckBox";
            this.ctlModifyAllDomainCheckBox.Size = new Size(132, 16);
            this.ctlModifyAllDomainCheckBox.TabIndex = 33;
            this.ctlModifyAllDomainCheckBox.Text = "修改我所有的域名！";
            this.ctlModifyAllDomainCheckBox.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(78, 213);
            this.label6.Name = "label6";
            this.label6.Size = new Size(113, 12);
            this.label6.TabIndex = 34;
            this.label6.Text = "已设置修改为单独值";
            this.label6.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(191, 213);
            this.label7.Name = "label7";
            this.label7.Size = new Size(113, 12);
            this.label7.TabIndex = 35;
            this.label7.Text = "已设置修改整个记录";
            this.label7.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButton2);
            this.panel1.Controls.Add(this.radioButton1);
            this.panel1.Location = new Point(93, 176);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(266, 22);
            this.panel1.TabIndex = 36;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new Point(3, 3);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(47, 16);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "修改";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(56, 3);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(47, 16);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "删除";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new EventHandler(this.radioButton2_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(24, 183);
            this.label8.Name = "label8";
            this.label8.Size = new Size(29, 12);
            this.label8.TabIndex = 37;
            this.label8.Text = "动作";
            // 
            // RecordTaskForm
            // 
            this.AcceptButton = this.ctlSaveTasksButton;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(562, 279);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ctlModifyAllDomainCheckBox);
            this.Controls.Add(this.ctlModifyToButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ctlModifyButton);
            this.Controls.Add(this.ctlAnalysisTasksButton);
            this.Controls.Add(this.ctlSaveTasksButton);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.ctlValueCheckBox);
            this.Controls.Add(this.ctlISPCheckBox);
            this.Controls.Add(this.ctlRecordTypeCheckBox);
            this.Controls.Add(this.ctlSubNameCheckBox);
            this.Controls.Add(this.ctlMainDomainComboBox);
            this.Controls.Add(this.ctlValueTextBox);
            this.Controls.Add(this.ctlISPDropDownList);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ctlRecordTypeDropDownList);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ctlSubDomainTextBox);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "RecordTaskForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "批量任务";
            this.Shown += new EventHandler(this.RecordTaskForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ComboBox ctlMainDomainComboBox;
        private TextBox ctlValueTextBox;
        private ComboBox ctlISPDropDownList;
        private Label label4;
        private ComboBox ctlRecordTypeDropDownList;
        private Label label3;
        private Label label1;
        private TextBox ctlSubDomainTextBox;
        private CheckBox ctlSubNameCheckBox;
        private CheckBox ctlRecordTypeCheckBox;
        private CheckBox ctlISPCheckBox;
        private CheckBox ctlValueCheckBox;
        private Label label5;
        private Button ctlSaveTasksButton;
        private Button ctlAnalysisTasksButton;
        private Button ctlModifyButton;
        private Label label2;
        private Button ctlModifyToButton;
        private CheckBox ctlModifyAllDomainCheckBox;
        private Label label6;
        private Label label7;
        private Panel panel1;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private Label label8;
    }
}
