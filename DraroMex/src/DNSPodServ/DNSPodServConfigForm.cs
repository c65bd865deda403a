using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraroMex.Properties;
using Silmoon.Net;

namespace DraroMex.DNSPodServ
{
    /// <summary>
    /// Sets the DNSPod account that the DNSPodServ service updates the dynamic records with; the
    /// account goes to the service over the manager form's SMMP link.
    /// </summary>
    public class DNSPodServConfigForm : Form
    {
        private DynamicDNSManagerForm f;

        protected DNSPodServConfigForm()
        {
            InitializeComponent();
            this.Icon = Resources.dnspod_software;
        }

        public DNSPodServConfigForm(DynamicDNSManagerForm f) : this()
        {
            this.f = f;
        }

        protected virtual void SendAccount(string login, string password)
        {
            SmmpPacket packet = new SmmpPacket(true);
            packet.Messages.Add("cmd", "setaccount");
            packet.Messages.Add("login", login);
            packet.Messages.Add("password", password);
            packet.MessageID = new Random().Next(100, 999);
            f.tcp.SendData(packet);
        }

        private void ctlOKButton_Click(object sender, EventArgs e)
        {
            SendAccount(ctlLoginTextBox.Text, ctlPasswordTextBox.Text);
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
            this.ctlLoginTextBox = new TextBox();
            this.label2 = new Label();
            this.ctlPasswordTextBox = new TextBox();
            this.ctlOKButton = new Button();
            this.ctlCancelButton = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(15, 18);
            this.label1.Name = "label1";
            this.label1.Text = "DNSPod帐户";
            // 
            // ctlLoginTextBox
            // 
            this.ctlLoginTextBox.Location = new Point(93, 15);
            this.ctlLoginTextBox.Name = "ctlLoginTextBox";
            this.ctlLoginTextBox.Size = new Size(200, 21);
            this.ctlLoginTextBox.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(15, 45);
            this.label2.Name = "label2";
            this.label2.Text = "密码";
            // 
            // ctlPasswordTextBox
            // 
            this.ctlPasswordTextBox.Location = new Point(93, 42);
            this.ctlPasswordTextBox.Name = "ctlPasswordTextBox";
            this.ctlPasswordTextBox.Size = new Size(200, 21);
            this.ctlPasswordTextBox.TabIndex = 1;
            this.ctlPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // ctlOKButton
            // 
            this.ctlOKButton.Location = new Point(137, 75);
            this.ctlOKButton.Name = "ctlOKButton";
            this.ctlOKButton.Size = new Size(75, 23);
            this.ctlOKButton.TabIndex = 2;
            this.ctlOKButton.Text = "确定(&O)";
            this.ctlOKButton.UseVisualStyleBackColor = true;
            this.ctlOKButton.Click += new EventHandler(this.ctlOKButton_Click);
            // 
            // ctlCancelButton
            // 
            this.ctlCancelButton.DialogResult = DialogResult.Cancel;
            this.ctlCancelButton.Location = new Point(218, 75);
            this.ctlCancelButton.Name = "ctlCancelButton";
            this.ctlCancelButton.Size = new Size(75, 23);
            this.ctlCancelButton.TabIndex = 3;
            this.ctlCancelButton.Text = "取消(&C)";
            this.ctlCancelButton.UseVisualStyleBackColor = true;
            // 
            // DNSPodServConfigForm
            // 
            this.AcceptButton = this.ctlOKButton;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.ctlCancelButton;
            this.ClientSize = new Size(310, 110);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ctlLoginTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ctlPasswordTextBox);
            this.Controls.Add(this.ctlOKButton);
            this.Controls.Add(this.ctlCancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DNSPodServConfigForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "动态域名服务配置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label label1;
        private TextBox ctlLoginTextBox;
        private Label label2;
        private TextBox ctlPasswordTextBox;
        private Button ctlOKButton;
        private Button ctlCancelButton;
        #endregion
    }
}
