/*
 * Adds a DDNS task over an already-connected SmTcp link from a chosen main domain and a typed
 * subdomain. Showing the form requests the domain list; each domain reply fills the combo box and
 * arrayUnit, and the end-of-list reply enables submit. Submitting sends the domain's ID and
 * subdomain, and the added reply closes the form with OK and requests a DDNS refresh.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Silmoon.Net;
using Silmoon;
using Silmoon.Windows.Forms;
using DraroMex.Common;

namespace DraroMex.DDNS
{
    public class AddDDNSForm : System.Windows.Forms.Form
    {
        private Silmoon.Net.SmTcp _tcp;
        private System.Windows.Forms.ComboBox ctlMainDomainComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ctlSubDomainTextBox;
        private System.Windows.Forms.Button ctlSubmitButton;
        /// <summary>
        /// One StateFlag per received domain, pairing the shown name with its ID so submit can map
        /// combo box text back to an ID.
        /// </summary>
        System.Collections.ArrayList arrayUnit = new System.Collections.ArrayList();
        private System.ComponentModel.IContainer components = null;

        public AddDDNSForm(Silmoon.Net.SmTcp tcp)
        {
            _tcp = tcp;
            InitializeComponent();
            _tcp.OnReceivedData += new TcpReceiveDataEventHander(_tcp_OnReceivedData);
            
        }

        
        

        private void _tcp_OnReceivedData(Silmoon.Net.TcpStruct localTcpInfo, Silmoon.Net.TcpStruct remoteTcpInfo, byte[] data, ITcpReader tcpReader)
        {
            string strData = _tcp.DataEncoding.GetString(data);
            string[] strSplits = strData.Split(new string[] { "`" }, StringSplitOptions.None);
            if (strSplits[1] == "list" && strSplits[2] == "domainunit")
            {
                #region raw
                // Field 3 holds "name<tab>id", e.g. "example.com\t7" lists example.com with ID 7.
                string[] strSearchSplits = strSplits[3].Split(new string[] { "\t" }, StringSplitOptions.None);
                StateFlag st = new StateFlag();
                st.ID = int.Parse(strSearchSplits[1]);
                st.StringFlag = strSearchSplits[0];
                ctlMainDomainComboBox.Items.Add(st.StringFlag);
                arrayUnit.Add(st);
                #endregion 
            }

            if (strData == "system`action`getdomains_end")
            {
                ctlSubmitButton.Text = "提交";
                ctlSubmitButton.Enabled = true;
            }
            else if (strData == "system`text`task_return:task_is_added")
            {
                DialogResult = DialogResult.OK;
                this.Close();
                _tcp.SendString("do`refreshddns");
            }
            else if (strData == "system`text`task return:task_is_exist")
            {
                MessageBox.Show("此任务已经存在!", "_msg", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void AddDDNSForm_Shown(object sender, EventArgs e)
        {
            _tcp.SendString("show`getdomains");
        }

        private void ctlSubmitButton_Click(object sender, EventArgs e)
        {
            if (ctlSubDomainTextBox.Text == "") return;
            // "0" marks not found, so an unmatched selection, or a domain whose ID is 0, sends
            // nothing.
            string strId = "0";
            foreach (StateFlag _st in arrayUnit)
            {
                if (ctlMainDomainComboBox.Text == _st.StringFlag)
                {
                    strId = _st.ID.ToString();
                    break;
                }
            }
            if (strId == "0") return;
            // E.g. ID 7 and "www" send "set`task`add`7`www`15".
            _tcp.SendString("set`task`add`" + strId + "`" + ctlSubDomainTextBox.Text + "`15");
        }

        private void AddDDNSForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A new delegate to the same method and target compares equal, so this removes the
            // constructor's handler and the shared SmTcp stops calling this closed form.
            _tcp.OnReceivedData -= new TcpReceiveDataEventHander(_tcp_OnReceivedData);
        }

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
            this.ctlMainDomainComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ctlSubDomainTextBox = new System.Windows.Forms.TextBox();
            this.ctlSubmitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ctlMainDomainComboBox
            // 
            this.ctlMainDomainComboBox.BackColor = System.Drawing.SystemColors.Control;
            this.ctlMainDomainComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctlMainDomainComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctlMainDomainComboBox.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold);
            this.ctlMainDomainComboBox.ForeColor = System.Drawing.Color.FromArgb(41, 130, 237);
            this.ctlMainDomainComboBox.FormattingEnabled = true;
            this.ctlMainDomainComboBox.Location = new System.Drawing.Point(185, 11);
            this.ctlMainDomainComboBox.Name = "ctlMainDomainComboBox";
            this.ctlMainDomainComboBox.Size = new System.Drawing.Size(228, 32);
            this.ctlMainDomainComboBox.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 16;
            this.label1.Text = "域名";
            // 
            // ctlSubDomainTextBox
            // 
            this.ctlSubDomainTextBox.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold);
            this.ctlSubDomainTextBox.ForeColor = System.Drawing.Color.FromArgb(41, 130, 237);
            this.ctlSubDomainTextBox.Location = new System.Drawing.Point(47, 12);
            this.ctlSubDomainTextBox.Name = "ctlSubDomainTextBox";
            this.ctlSubDomainTextBox.Size = new System.Drawing.Size(132, 30);
            this.ctlSubDomainTextBox.TabIndex = 15;
            // 
            // ctlSubmitButton
            // 
            this.ctlSubmitButton.Enabled = false;
            this.ctlSubmitButton.Location = new System.Drawing.Point(277, 49);
            this.ctlSubmitButton.Name = "ctlSubmitButton";
            this.ctlSubmitButton.Size = new System.Drawing.Size(136, 34);
            this.ctlSubmitButton.TabIndex = 18;
            this.ctlSubmitButton.Text = "waiting...";
            this.ctlSubmitButton.UseVisualStyleBackColor = true;
            this.ctlSubmitButton.Click += new System.EventHandler(this.ctlSubmitButton_Click);
            // 
            // AddDDNSForm
            // 
            this.AcceptButton = this.ctlSubmitButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 102);
            this.Controls.Add(this.ctlSubmitButton);
            this.Controls.Add(this.ctlMainDomainComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ctlSubDomainTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "AddDDNSForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AddDDNSForm";
            this.Shown += new System.EventHandler(this.AddDDNSForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AddDDNSForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
