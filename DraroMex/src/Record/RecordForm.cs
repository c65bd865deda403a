using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraroMex.Common;
using DraroMex.Properties;
using Silmoon.Utility;
using Silmoon.Windows.Forms;

namespace DraroMex.Record
{
    /// <summary>
    /// Edits one whole record. On OK, ReturnRecord holds the edited record with its ID kept.
    /// </summary>
    public class RecordForm : ScrollForm
    {
        private int _recordID;

        public RecordInfo ReturnRecord;

        public RecordForm(GBC g, string domain, int domainID, bool returnOnly)
            : this(g, domain, "", domainID, 0, returnOnly)
        {
        }

        /// <summary>
        /// returnOnly: the batch task passes true; the record is only handed back through
        /// ReturnRecord, not saved to the domain.
        /// </summary>
        public RecordForm(GBC g, string domain, string subname, int domainID, int recordID, bool returnOnly)
        {
            _recordID = recordID;
            InitializeComponent();
            this.Icon = Resources.dnspod_software;
            this.Text += "." + domain;
            ctlSubDomainTextBox.Text = subname;
            ctlRecordTypeDropDownList.SelectedIndex = 0;
            ctlISPDropDownList.SelectedIndex = 0;
        }

        public void FillInfo(RecordInfo record)
        {
            _recordID = record.ID;
            ctlSubDomainTextBox.Text = record.Subname;
            ctlRecordTypeDropDownList.SelectedIndex = (int)record.Type - 1;
            ctlISPDropDownList.SelectedItem = record.Isp;
            ctlValueTextBox.Text = record.Value;
            ctlTTLNumeric.Value = record.TTL;
            ctlMXNumeric.Value = record.MXLevel;
            ctlEnableCheckBox.Checked = record.Enable;
        }

        private void ctlOKButton_Click(object sender, EventArgs e)
        {
            ReturnRecord = new RecordInfo();
            ReturnRecord.ID = _recordID;
            ReturnRecord.Subname = ctlSubDomainTextBox.Text;
            // Item "1,A…" is at index 0, so adding 1 gives the numbered RecordType value.
            ReturnRecord.Type = (RecordType)(ctlRecordTypeDropDownList.SelectedIndex + 1);
            ReturnRecord.Isp = ctlISPDropDownList.SelectedItem.ToString();
            ReturnRecord.Value = ctlValueTextBox.Text;
            ReturnRecord.TTL = (int)ctlTTLNumeric.Value;
            ReturnRecord.MXLevel = (int)ctlMXNumeric.Value;
            ReturnRecord.Enable = ctlEnableCheckBox.Checked;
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
            this.label1 = new Label();
            this.ctlSubDomainTextBox = new TextBox();
            this.label2 = new Label();
            this.ctlRecordTypeDropDownList = new ComboBox();
            this.label3 = new Label();
            this.ctlISPDropDownList = new ComboBox();
            this.label4 = new Label();
            this.ctlValueTextBox = new TextBox();
            this.label5 = new Label();
            this.ctlTTLNumeric = new NumericUpDown();
            this.label6 = new Label();
            this.ctlMXNumeric = new NumericUpDown();
            this.ctlEnableCheckBox = new CheckBox();
            this.ctlOKButton = new Button();
            this.ctlCancelButton = new Button();
            ((ISupportInitialize)(this.ctlTTLNumeric)).BeginInit();
            ((ISupportInitialize)(this.ctlMXNumeric)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(15, 18);
            this.label1.Name = "label1";
            this.label1.Text = "主机记录";
            // 
            // ctlSubDomainTextBox
            // 
            this.ctlSubDomainTextBox.Location = new Point(93, 15);
            this.ctlSubDomainTextBox.Name = "ctlSubDomainTextBox";
            this.ctlSubDomainTextBox.Size = new Size(250, 21);
            this.ctlSubDomainTextBox.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(15, 45);
            this.label2.Name = "label2";
            this.label2.Text = "记录类型";
            // 
            // ctlRecordTypeDropDownList
            // 
            this.ctlRecordTypeDropDownList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctlRecordTypeDropDownList.Items.AddRange(new object[] {
            "1,A(IP指向)",
            "2,CNAME(别名记录)",
            "3,MX(邮件交换记录)",
            "4,URL(URL转向)",
            "5,NS(域名服务器)",
            "6,TXT(文本记录)",
            "7,AAAA(IPv6指向)"});
            this.ctlRecordTypeDropDownList.Location = new Point(93, 42);
            this.ctlRecordTypeDropDownList.Name = "ctlRecordTypeDropDownList";
            this.ctlRecordTypeDropDownList.Size = new Size(250, 20);
            this.ctlRecordTypeDropDownList.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(15, 72);
            this.label3.Name = "label3";
            this.label3.Text = "线路类型";
            // 
            // ctlISPDropDownList
            // 
            this.ctlISPDropDownList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctlISPDropDownList.Items.AddRange(new object[] {
            "1,DEF(默认)",
            "2,TEL(电信)",
            "3,CNC(联通)",
            "4,EDU(教育)",
            "5,CMC(移动)",
            "6,FOR(海外)"});
            this.ctlISPDropDownList.Location = new Point(93, 69);
            this.ctlISPDropDownList.Name = "ctlISPDropDownList";
            this.ctlISPDropDownList.Size = new Size(250, 20);
            this.ctlISPDropDownList.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(15, 99);
            this.label4.Name = "label4";
            this.label4.Text = "记录值";
            // 
            // ctlValueTextBox
            // 
            this.ctlValueTextBox.Location = new Point(93, 96);
            this.ctlValueTextBox.Name = "ctlValueTextBox";
            this.ctlValueTextBox.Size = new Size(250, 21);
            this.ctlValueTextBox.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(15, 126);
            this.label5.Name = "label5";
            this.label5.Text = "TTL";
            // 
            // ctlTTLNumeric
            // 
            this.ctlTTLNumeric.Location = new Point(93, 123);
            this.ctlTTLNumeric.Maximum = 604800;
            this.ctlTTLNumeric.Minimum = 1;
            this.ctlTTLNumeric.Name = "ctlTTLNumeric";
            this.ctlTTLNumeric.Size = new Size(80, 21);
            this.ctlTTLNumeric.TabIndex = 4;
            this.ctlTTLNumeric.Value = 3600;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(185, 126);
            this.label6.Name = "label6";
            this.label6.Text = "MX优先级";
            // 
            // ctlMXNumeric
            // 
            this.ctlMXNumeric.Location = new Point(263, 123);
            this.ctlMXNumeric.Name = "ctlMXNumeric";
            this.ctlMXNumeric.Size = new Size(80, 21);
            this.ctlMXNumeric.TabIndex = 5;
            this.ctlMXNumeric.Value = 5;
            // 
            // ctlEnableCheckBox
            // 
            this.ctlEnableCheckBox.AutoSize = true;
            this.ctlEnableCheckBox.Checked = true;
            this.ctlEnableCheckBox.CheckState = CheckState.Checked;
            this.ctlEnableCheckBox.Location = new Point(93, 152);
            this.ctlEnableCheckBox.Name = "ctlEnableCheckBox";
            this.ctlEnableCheckBox.TabIndex = 6;
            this.ctlEnableCheckBox.Text = "启用";
            this.ctlEnableCheckBox.UseVisualStyleBackColor = true;
            // 
            // ctlOKButton
            // 
            this.ctlOKButton.Location = new Point(187, 178);
            this.ctlOKButton.Name = "ctlOKButton";
            this.ctlOKButton.Size = new Size(75, 23);
            this.ctlOKButton.TabIndex = 7;
            this.ctlOKButton.Text = "确定(&O)";
            this.ctlOKButton.UseVisualStyleBackColor = true;
            this.ctlOKButton.Click += new EventHandler(this.ctlOKButton_Click);
            // 
            // ctlCancelButton
            // 
            this.ctlCancelButton.DialogResult = DialogResult.Cancel;
            this.ctlCancelButton.Location = new Point(268, 178);
            this.ctlCancelButton.Name = "ctlCancelButton";
            this.ctlCancelButton.Size = new Size(75, 23);
            this.ctlCancelButton.TabIndex = 8;
            this.ctlCancelButton.Text = "取消(&C)";
            this.ctlCancelButton.UseVisualStyleBackColor = true;
            // 
            // RecordForm
            // 
            this.AcceptButton = this.ctlOKButton;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.ctlCancelButton;
            this.ClientSize = new Size(360, 213);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ctlSubDomainTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ctlRecordTypeDropDownList);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ctlISPDropDownList);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ctlValueTextBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.ctlTTLNumeric);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ctlMXNumeric);
            this.Controls.Add(this.ctlEnableCheckBox);
            this.Controls.Add(this.ctlOKButton);
            this.Controls.Add(this.ctlCancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecordForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "记录 - ";
            ((ISupportInitialize)(this.ctlTTLNumeric)).EndInit();
            ((ISupportInitialize)(this.ctlMXNumeric)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label label1;
        private TextBox ctlSubDomainTextBox;
        private Label label2;
        private ComboBox ctlRecordTypeDropDownList;
        private Label label3;
        private ComboBox ctlISPDropDownList;
        private Label label4;
        private TextBox ctlValueTextBox;
        private Label label5;
        private NumericUpDown ctlTTLNumeric;
        private Label label6;
        private NumericUpDown ctlMXNumeric;
        private CheckBox ctlEnableCheckBox;
        private Button ctlOKButton;
        private Button ctlCancelButton;
        #endregion
    }
}
