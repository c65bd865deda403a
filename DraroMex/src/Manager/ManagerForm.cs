using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DraroMex.Common;
using DraroMex.Record;
using dplib;
using Silmoon;
using Silmoon.Net;
using Silmoon.Threading;
using Silmoon.Windows.Forms;

namespace DraroMex.Manager
{
    public class ManagerForm : ScrollForm
    {
        private TextBox ctlDomainTextBox;
        private System.Windows.Forms.Button ctlOpenRecordButton;
        private System.ComponentModel.IContainer components = null;

        private GBC _g;

        private Domain[] _domainBuff;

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
            this.ctlDomainTextBox = new System.Windows.Forms.TextBox();
            this.ctlOpenRecordButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ctlDomainTextBox
            // 
            this.ctlDomainTextBox.Location = new System.Drawing.Point(12, 12);
            this.ctlDomainTextBox.Name = "ctlDomainTextBox";
            this.ctlDomainTextBox.Size = new System.Drawing.Size(193, 21);
            this.ctlDomainTextBox.TabIndex = 0;
            // 
            // ctlOpenRecordButton
            // 
            this.ctlOpenRecordButton.Location = new System.Drawing.Point(211, 10);
            this.ctlOpenRecordButton.Name = "ctlOpenRecordButton";
            this.ctlOpenRecordButton.Size = new System.Drawing.Size(114, 23);
            this.ctlOpenRecordButton.TabIndex = 1;
            this.ctlOpenRecordButton.Text = "打开列表窗口(&M)";
            this.ctlOpenRecordButton.UseVisualStyleBackColor = true;
            this.ctlOpenRecordButton.Click += new System.EventHandler(this.ctlOpenRecordButton_Click);
            // 
            // ManagerForm
            // 
            this.AcceptButton = this.ctlOpenRecordButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(337, 50);
            this.Controls.Add(this.ctlOpenRecordButton);
            this.Controls.Add(this.ctlDomainTextBox);
            this.Name = "ManagerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "管理域名";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public ManagerForm(GBC g)
        {
            _g = g;
            InitializeComponent();
        }

        private void ctlOpenRecordButton_Click(object sender, EventArgs e)
        {
            ctlOpenRecordButton.Enabled = false;
            Threads.ExecAsync(new ThreadStart(openDomainInThread), new ThreadExceptionEventHandler(_g.onThreadException));
        }
        private void openDomainInThread()
        {
            string id = "0";
            var tcp = new SmTcp();
            tcp.UseBlockRead = true;
            string domain = ctlDomainTextBox.Text;
            // The domain is spliced into a message that uses '`' and '|' as field separators, so
            // input holding either is refused and the lookup is treated as not found.
            bool domainIsSafe = domain == null || (domain.IndexOf('`') < 0 && domain.IndexOf('|') < 0);
            if(domainIsSafe && tcp.ConnectTo(System.Net.Dns.GetHostAddresses(System.Configuration.ConfigurationManager.AppSettings["EventServerHost"])[0], 45786).Success)
            {
                tcp.SendString("receive message");
                Invoke(new EventHandler(ShowStatus), new object[] { tcp.DataEncoding.GetString(tcp.Read(20, 100)), null });
                tcp.SendString("message`message:getdata|getidbydomain|"+domain+"`to:dnspoddataresponser`from:draromex`result:singleQuery");
                Invoke(new EventHandler(ShowStatus), new object[] { tcp.DataEncoding.GetString(tcp.Read(20, 100)), null });
                Invoke(new EventHandler(ShowStatus), new object[] { tcp.DataEncoding.GetString(tcp.Read(20, 100)), null });
                // The fourth read is taken as the lookup reply; the earlier reads only update the
                // status label.
                string str = tcp.DataEncoding.GetString(tcp.Read(20, 100));
                Invoke(new EventHandler(ShowStatus), new object[] { str, null });
                MessageStruct message=new MessageStruct (str);
                string[]newargs = message.message.Split(new char[] { '|' });
                if(newargs.Length == 3)
                {
                    if(newargs[0] == "dataresponse")
                    {
                        // The reply is accepted only when it names the same domain now in the text
                        // box; any other reply leaves id at "0".
                        if(newargs[1] == ctlDomainTextBox.Text) id = newargs[2];
                    }
                }
            }
            tcp.Dispose();
            // An id of "0" means no usable reply, whether from a failed connect, rejected input or
            // a mismatched answer.
            if (id == "0") Invoke(new MethodInvoker(delegate { MessageBox.Show(this, "没有这个域名！"); }));
            else Invoke(new EventHandler(OpenOK), new object[] { id, null });
            ctlOpenRecordButton.Enabled = true;
        }
        /// <summary>
        /// The status label is the main window's, so the worker thread sets it through Invoke.
        /// </summary>
        private void ShowStatus(object sender, EventArgs e)
        {
            _g.StatusTextLabel.Text = sender.ToString();
        }
        private void OpenOK(object sender, EventArgs e)
        {
            Close();
            // The id is parsed back to an int here, so a non-numeric id from the server throws.
            new RecordListForm(_g, int.Parse(sender.ToString()), ctlDomainTextBox.Text, _domainBuff);
        }
    }
}
