using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraroMex.Common;
using DraroMex.Properties;
using dplib;
using Silmoon.Utility;
using Silmoon.Windows.Forms;

namespace DraroMex.Batch
{
    /// <summary>
    /// Picks single values for a batch modify: each checked field is set on every found record,
    /// the others are left as they are.
    /// </summary>
    public class ModifyRecordForm : ScrollForm
    {
        private ModifyRecordParam _mp;

        public ModifyRecordForm(GBC g, string domain, Domain[] domainBuff, ModifyRecordParam mp)
        {
            _mp = mp;
            InitializeComponent();
            this.Icon = Resources.dnspod_software;
            this.Text += "." + domain;
            ctlRecordTypeDropDownList.SelectedIndex = 0;
            ctlISPDropDownList.SelectedIndex = 0;
        }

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

        private void ctlOKButton_Click(object sender, EventArgs e)
        {
            _mp.mSubname = ctlSubNameCheckBox.Checked;
            _mp.mType = ctlRecordTypeCheckBox.Checked;
            _mp.mISP = ctlISPCheckBox.Checked;
            _mp.mValue = ctlValueCheckBox.Checked;
            _mp.FillModifyRecord.Subname = ctlSubDomainTextBox.Text;
            _mp.FillModifyRecord.Type = (RecordType)(ctlRecordTypeDropDownList.SelectedIndex + 1);
            _mp.FillModifyRecord.Isp = ctlISPDropDownList.SelectedItem.ToString();
            _mp.FillModifyRecord.Value = ctlValueTextBox.Text;
            _mp.FillModify = false;
            _mp.Confirm = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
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
            this.ctlSubNameCheckBox = new CheckBox();
            this.ctlSubDomainTextBox = new TextBox();
            this.ctlRecordTypeCheckBox = new CheckBox();
            this.ctlRecordTypeDropDownList = new ComboBox();
            this.ctlISPCheckBox = new CheckBox();
            this.ctlISPDropDownList = new ComboBox();
            this.ctlValueCheckBox = new CheckBox();
            this.ctlValueTextBox = new TextBox();
            this.ctlOKButton = new Button();
            this.ctlCancelButton = new Button();
            this.SuspendLayout();
            // 
            // ctlSubNameCheckBox
            // 
            this.ctlSubNameCheckBox.AutoSize = true;
            this.ctlSubNameCheckBox.Location = new Point(15, 17);
            this.ctlSubNameCheckBox.Name = "ctlSubNameCheckBox";
            this.ctlSubNameCheckBox.TabIndex = 0;
            this.ctlSubNameCheckBox.Text = "主机记录";
            this.ctlSubNameCheckBox.UseVisualStyleBackColor = true;
            this.ctlSubNameCheckBox.CheckedChanged += new EventHandler(this.ctlSubNameCheckBox_CheckedChanged);
            // 
            // ctlSubDomainTextBox
            // 
            this.ctlSubDomainTextBox.Enabled = false;
            this.ctlSubDomainTextBox.Location = new Point(105, 15);
            this.ctlSubDomainTextBox.Name = "ctlSubDomainTextBox";
            this.ctlSubDomainTextBox.Size = new Size(240, 21);
            this.ctlSubDomainTextBox.TabIndex = 1;
            // 
            // ctlRecordTypeCheckBox
            // 
            this.ctlRecordTypeCheckBox.AutoSize = true;
            this.ctlRecordTypeCheckBox.Location = new Point(15, 44);
            this.ctlRecordTypeCheckBox.Name = "ctlRecordTypeCheckBox";
            this.ctlRecordTypeCheckBox.TabIndex = 2;
            this.ctlRecordTypeCheckBox.Text = "记录类型";
            this.ctlRecordTypeCheckBox.UseVisualStyleBackColor = true;
            this.ctlRecordTypeCheckBox.CheckedChanged += new EventHandler(this.ctlRecordTypeCheckBox_CheckedChanged);
            // 
            // ctlRecordTypeDropDownList
            // 
            this.ctlRecordTypeDropDownList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctlRecordTypeDropDownList.Enabled = false;
            this.ctlRecordTypeDropDownList.Items.AddRange(new object[] {
            "1,A(IP指向)",
            "2,CNAME(别名记录)",
            "3,MX(邮件交换记录)",
            "4,URL(URL转向)",
            "5,NS(域名服务器)",
            "6,TXT(文本记录)",
            "7,AAAA(IPv6指向)"});
            this.ctlRecordTypeDropDownList.Location = new Point(105, 42);
            this.ctlRecordTypeDropDownList.Name = "ctlRecordTypeDropDownList";
            this.ctlRecordTypeDropDownList.Size = new Size(240, 20);
            this.ctlRecordTypeDropDownList.TabIndex = 3;
            // 
            // ctlISPCheckBox
            // 
            this.ctlISPCheckBox.AutoSize = true;
            this.ctlISPCheckBox.Location = new Point(15, 71);
            this.ctlISPCheckBox.Name = "ctlISPCheckBox";
            this.ctlISPCheckBox.TabIndex = 4;
            this.ctlISPCheckBox.Text = "线路类型";
            this.ctlISPCheckBox.UseVisualStyleBackColor = true;
            this.ctlISPCheckBox.CheckedChanged += new EventHandler(this.ctlISPCheckBox_CheckedChanged);
            // 
            // ctlISPDropDownList
            // 
            this.ctlISPDropDownList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctlISPDropDownList.Enabled = false;
            this.ctlISPDropDownList.Items.AddRange(new object[] {
            "1,DEF(默认)",
            "2,TEL(电信)",
            "3,CNC(联通)",
            "4,EDU(教育)",
            "5,CMC(移动)",
            "6,FOR(海外)"});
            this.ctlISPDropDownList.Location = new Point(105, 69);
            this.ctlISPDropDownList.Name = "ctlISPDropDownList";
            this.ctlISPDropDownList.Size = new Size(240, 20);
            this.ctlISPDropDownList.TabIndex = 5;
            // 
            // ctlValueCheckBox
            // 
            this.ctlValueCheckBox.AutoSize = true;
            this.ctlValueCheckBox.Location = new Point(15, 98);
            this.ctlValueCheckBox.Name = "ctlValueCheckBox";
            this.ctlValueCheckBox.TabIndex = 6;
            this.ctlValueCheckBox.Text = "记录值";
            this.ctlValueCheckBox.UseVisualStyleBackColor = true;
            this.ctlValueCheckBox.CheckedChanged += new EventHandler(this.ctlValueCheckBox_CheckedChanged);
            // 
            // ctlValueTextBox
            // 
            this.ctlValueTextBox.Enabled = false;
            this.ctlValueTextBox.Location = new Point(105, 96);
            this.ctlValueTextBox.Name = "ctlValueTextBox";
            this.ctlValueTextBox.Size = new Size(240, 21);
            this.ctlValueTextBox.TabIndex = 7;
            // 
            // ctlOKButton
            // 
            this.ctlOKButton.Location = new Point(189, 128);
            this.ctlOKButton.Name = "ctlOKButton";
            this.ctlOKButton.Size = new Size(75, 23);
            this.ctlOKButton.TabIndex = 8;
            this.ctlOKButton.Text = "确定(&O)";
            this.ctlOKButton.UseVisualStyleBackColor = true;
            this.ctlOKButton.Click += new EventHandler(this.ctlOKButton_Click);
            // 
            // ctlCancelButton
            // 
            this.ctlCancelButton.DialogResult = DialogResult.Cancel;
            this.ctlCancelButton.Location = new Point(270, 128);
            this.ctlCancelButton.Name = "ctlCancelButton";
            this.ctlCancelButton.Size = new Size(75, 23);
            this.ctlCancelButton.TabIndex = 9;
            this.ctlCancelButton.Text = "取消(&C)";
            this.ctlCancelButton.UseVisualStyleBackColor = true;
            // 
            // ModifyRecordForm
            // 
            this.AcceptButton = this.ctlOKButton;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.ctlCancelButton;
            this.ClientSize = new Size(360, 163);
            this.Controls.Add(this.ctlSubNameCheckBox);
            this.Controls.Add(this.ctlSubDomainTextBox);
            this.Controls.Add(this.ctlRecordTypeCheckBox);
            this.Controls.Add(this.ctlRecordTypeDropDownList);
            this.Controls.Add(this.ctlISPCheckBox);
            this.Controls.Add(this.ctlISPDropDownList);
            this.Controls.Add(this.ctlValueCheckBox);
            this.Controls.Add(this.ctlValueTextBox);
            this.Controls.Add(this.ctlOKButton);
            this.Controls.Add(this.ctlCancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModifyRecordForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "修改为 - ";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private CheckBox ctlSubNameCheckBox;
        private TextBox ctlSubDomainTextBox;
        private CheckBox ctlRecordTypeCheckBox;
        private ComboBox ctlRecordTypeDropDownList;
        private CheckBox ctlISPCheckBox;
        private ComboBox ctlISPDropDownList;
        private CheckBox ctlValueCheckBox;
        private TextBox ctlValueTextBox;
        private Button ctlOKButton;
        private Button ctlCancelButton;
        #endregion
    }
}
