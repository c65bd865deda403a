/*
 * Looks up one domain by sending its name to a check server over TCP, parsing the text reply and
 * showing the fields in read-only controls. The constructor wires the Tcp callbacks and shows the
 * form. Its Shown event starts _th_net_check off the UI thread, which connects to the server and
 * sends the domain. The reply arrives in tcp_OnReceivedData, which fills the result object and
 * hands FillControls to the UI thread through Invoke. Closing the form sets isclose and disposes
 * the connection, so a late reply does not touch a closed window.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Silmoon.Net;

namespace DraroMex.Tools
{
    public class DNSCheckAndQueryForm : Silmoon.Windows.Forms.ScrollForm
    {

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ctlDomainTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox ctlRegistrarTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox ctlRegisterDateTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox ctlEndDateTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox ctlLastUpdateTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ListBox ctlDomainStateListBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ListBox ctlNameServerListBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox ctlExpireDaysTextBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox ctlUpdateDaysTextBox;
        private Silmoon.Windows.Controls.ProcessWaitingBar processWaitingBar1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox ctlCheckMessageTextBox;


        /// <summary>
        /// Domain passed to the constructor; it is sent as the request and appended to the caption.
        /// </summary>
        private string _domain;

        /// <summary>  
        /// 清理所有正在使用的资源。  
        /// </summary>  
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>  
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>  
        /// 必需的设计器变量。  
        /// </summary>  
        private System.ComponentModel.IContainer components = null;

        /// <summary>  
        /// 设计器支持所需的方法 - 不要  
        /// 使用代码编辑器修改此方法的内容。  
        /// </summary>  
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.ctlDomainTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ctlRegistrarTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ctlRegisterDateTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ctlEndDateTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ctlLastUpdateTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ctlDomainStateListBox = new System.Windows.Forms.ListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.ctlNameServerListBox = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ctlExpireDaysTextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.ctlUpdateDaysTextBox = new System.Windows.Forms.TextBox();
            this.processWaitingBar1 = new Silmoon.Windows.Controls.ProcessWaitingBar();
            this.label10 = new System.Windows.Forms.Label();
            this.ctlCheckMessageTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "域名      ：";
            // 
            // ctlDomainTextBox
            // 
            this.ctlDomainTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ctlDomainTextBox.Location = new System.Drawing.Point(96, 12);
            this.ctlDomainTextBox.Name = "ctlDomainTextBox";
            this.ctlDomainTextBox.ReadOnly = true;
            this.ctlDomainTextBox.Size = new System.Drawing.Size(205, 21);
            this.ctlDomainTextBox.TabIndex = 1;
            this.ctlDomainTextBox.Text = "获取信息中...";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "注册商    ：";
            // 
            // ctlRegistrarTextBox
            // 
            this.ctlRegistrarTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ctlRegistrarTextBox.Location = new System.Drawing.Point(96, 39);
            this.ctlRegistrarTextBox.Name = "ctlRegistrarTextBox";
            this.ctlRegistrarTextBox.ReadOnly = true;
            this.ctlRegistrarTextBox.Size = new System.Drawing.Size(205, 21);
            this.ctlRegistrarTextBox.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "注册日期  ：";
            // 
            // ctlRegisterDateTextBox
            // 
            this.ctlRegisterDateTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ctlRegisterDateTextBox.Location = new System.Drawing.Point(96, 66);
            this.ctlRegisterDateTextBox.Name = "ctlRegisterDateTextBox";
            this.ctlRegisterDateTextBox.ReadOnly = true;
            this.ctlRegisterDateTextBox.Size = new System.Drawing.Size(205, 21);
            this.ctlRegisterDateTextBox.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "到期日期  ：";
            // 
            // ctlEndDateTextBox
            // 
            this.ctlEndDateTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ctlEndDateTextBox.Location = new System.Drawing.Point(96, 93);
            this.ctlEndDateTextBox.Name = "ctlEndDateTextBox";
            this.ctlEndDateTextBox.ReadOnly = true;
            this.ctlEndDateTextBox.Size = new System.Drawing.Size(205, 21);
            this.ctlEndDateTextBox.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 123);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "最后更新  ：";
            // 
            // ctlLastUpdateTextBox
            // 
            this.ctlLastUpdateTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ctlLastUpdateTextBox.Location = new System.Drawing.Point(96, 120);
            this.ctlLastUpdateTextBox.Name = "ctlLastUpdateTextBox";
            this.ctlLastUpdateTextBox.ReadOnly = true;
            this.ctlLastUpdateTextBox.Size = new System.Drawing.Size(205, 21);
            this.ctlLastUpdateTextBox.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 148);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "域名状态  ：";
            // 
            // ctlDomainStateListBox
            // 
            this.ctlDomainStateListBox.FormattingEnabled = true;
            this.ctlDomainStateListBox.ItemHeight = 12;
            this.ctlDomainStateListBox.Location = new System.Drawing.Point(96, 147);
            this.ctlDomainStateListBox.Name = "ctlDomainStateListBox";
            this.ctlDomainStateListBox.Size = new System.Drawing.Size(205, 52);
            this.ctlDomainStateListBox.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 205);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "域名服务器：";
            // 
            // ctlNameServerListBox
            // 
            this.ctlNameServerListBox.FormattingEnabled = true;
            this.ctlNameServerListBox.ItemHeight = 12;
            this.ctlNameServerListBox.Location = new System.Drawing.Point(96, 205);
            this.ctlNameServerListBox.Name = "ctlNameServerListBox";
            this.ctlNameServerListBox.Size = new System.Drawing.Size(205, 52);
            this.ctlNameServerListBox.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(16, 268);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "到期天数  ：";
            // 
            // ctlExpireDaysTextBox
            // 
            this.ctlExpireDaysTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ctlExpireDaysTextBox.Location = new System.Drawing.Point(96, 265);
            this.ctlExpireDaysTextBox.Name = "ctlExpireDaysTextBox";
            this.ctlExpireDaysTextBox.ReadOnly = true;
            this.ctlExpireDaysTextBox.Size = new System.Drawing.Size(205, 21);
            this.ctlExpireDaysTextBox.TabIndex = 8;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(16, 295);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "更新天数  ：";
            // 
            // ctlUpdateDaysTextBox
            // 
            this.ctlUpdateDaysTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ctlUpdateDaysTextBox.Location = new System.Drawing.Point(96, 292);
            this.ctlUpdateDaysTextBox.Name = "ctlUpdateDaysTextBox";
            this.ctlUpdateDaysTextBox.ReadOnly = true;
            this.ctlUpdateDaysTextBox.Size = new System.Drawing.Size(205, 21);
            this.ctlUpdateDaysTextBox.TabIndex = 9;
            // 
            // processWaitingBar1
            // 
            this.processWaitingBar1.BackColor = System.Drawing.SystemColors.Control;
            this.processWaitingBar1.Location = new System.Drawing.Point(0, 336);
            this.processWaitingBar1.Name = "processWaitingBar1";
            this.processWaitingBar1.Size = new System.Drawing.Size(619, 17);
            this.processWaitingBar1.TabIndex = 10;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(307, 12);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 11;
            this.label10.Text = "诊断信息";
            // 
            // ctlCheckMessageTextBox
            // 
            this.ctlCheckMessageTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ctlCheckMessageTextBox.Location = new System.Drawing.Point(307, 27);
            this.ctlCheckMessageTextBox.Multiline = true;
            this.ctlCheckMessageTextBox.Name = "ctlCheckMessageTextBox";
            this.ctlCheckMessageTextBox.ReadOnly = true;
            this.ctlCheckMessageTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.ctlCheckMessageTextBox.Size = new System.Drawing.Size(292, 286);
            this.ctlCheckMessageTextBox.TabIndex = 12;
            // 
            // DNSCheckAndQueryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(611, 353);
            this.Controls.Add(this.ctlCheckMessageTextBox);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.processWaitingBar1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.ctlNameServerListBox);
            this.Controls.Add(this.ctlDomainStateListBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ctlUpdateDaysTextBox);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.ctlLastUpdateTextBox);
            this.Controls.Add(this.ctlExpireDaysTextBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.ctlEndDateTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ctlRegisterDateTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ctlRegistrarTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ctlDomainTextBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "DNSCheckAndQueryForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "域名检查和诊断 - ";
            this.Load += new System.EventHandler(this.DNSCheckAndQueryForm_Load);
            this.Shown += new System.EventHandler(this.DNSCheckAndQueryForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DNSCheckAndQueryForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// One connection per form, disposed when the form closes.
        /// </summary>
        Tcp tcp = new Tcp();
        /// <summary>
        /// Written by the receive callback, then read by FillControls on the UI thread.
        /// </summary>
        CheckResult result = new CheckResult();

        /// <summary>
        /// Set on the UI thread when the form closes and read by the receive callback before it
        /// calls Invoke.
        /// </summary>
        bool isclose = false;

        /// <summary>
        /// Takes the domain to look up. The TCP callbacks and the worker thread change controls
        /// through Invoke. The form shows itself here, so callers don't call Show.
        /// </summary>
        public DNSCheckAndQueryForm(string domain)
        {
            InitializeComponent();
            this._domain = domain;
            tcp.OnReceivedData += new TcpReceiveDataEventHander(tcp_OnReceivedData);
            tcp.OnError += new TcpOnErrorEventHander(tcp_OnError);
            // Showing here means the Shown handler, and with it the network check, starts without
            // the caller doing anything more.
            this.Show();
            this.Text += this._domain;
            this.Icon = global::DraroMex.Properties.Resources.selvetra_software;
        }

        void tcp_OnError(TcpStruct localTcpInfo, TcpStruct remoteTcpInfo, TcpError Error, Exception Ex, TcpOptionType type, ITcpReader tcpReader)
        {
            // Only ConnectErr gives the user feedback; every other case returns without action.
            switch (Error)
            {
                case TcpError.BuffFree:

                    break;
                case TcpError.ConnectErr:
                    // MessageBox.Show runs inside the UI delegate, so Invoke blocks this callback
                    // until the user closes the box.
                    this.Invoke(new MethodInvoker(delegate
                    {
                        processWaitingBar1.ShowError();
                        MessageBox.Show(this, "不能连接到借口服务器以获取数据！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        this.ctlDomainTextBox.Text = "信息获取错误!";
                    }));
                    break;
                case TcpError.Error:

                    break;
                case TcpError.HttpBadRequest:

                    break;
                case TcpError.ReadErr:

                    break;
                case TcpError.Unknow:

                    break;
            }

        }
        void tcp_OnReceivedData(TcpStruct localTcpInfo, TcpStruct remoteTcpInfo, byte[] data, ITcpReader tcpReader)
        {
            // Bare \n is widened so one split handles both line endings; a reply already using
            // \r\n becomes \r\r\n, leaving a trailing \r on each line.
            string outmsg = Encoding.UTF8.GetString(data).Replace("\n", "\r\n");
            // The whole reply is parsed from this single data event; fields are taken by fixed
            // line position.
            string[] arrmsg = outmsg.Split(new string[] { "\r\n" },StringSplitOptions.None);
            try
            {
                System.Threading.Thread.Sleep(1000);
                result.domain = Silmoon.SmString.FormArrayGetString(arrmsg[5].Split(new string[] { "： " }, StringSplitOptions.None), 1, false);
                result.registrar = Silmoon.SmString.FormArrayGetString(arrmsg[6].Split(new string[] { "： " }, StringSplitOptions.None), 1, false);
                result.registerdate = Silmoon.SmString.FormArrayGetString(arrmsg[7].Split(new string[] { "： " }, StringSplitOptions.None), 1, false);
                result.enddate = Silmoon.SmString.FormArrayGetString(arrmsg[8].Split(new string[] { "： " }, StringSplitOptions.None), 1, false);
                result.lastupdate = Silmoon.SmString.FormArrayGetString(arrmsg[9].Split(new string[] { "： " }, StringSplitOptions.None), 1, false);
                // State and name-server values are also split on spaces with empty entries
                // dropped, so "a  b" gives two list items.
                result.state = Silmoon.SmString.FormArrayGetString(arrmsg[10].Split(new string[] { "： " }, StringSplitOptions.None), 1, false).Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                result.nameserver = Silmoon.SmString.FormArrayGetString(arrmsg[11].Split(new string[] { "： " }, StringSplitOptions.None), 1, false).Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                result.domainexpiredays = Silmoon.SmString.FormArrayGetString(arrmsg[12].Split(new string[] { "： " }, StringSplitOptions.None), 1, false);
                result.domainupdatedays = Silmoon.SmString.FormArrayGetString(arrmsg[13].Split(new string[] { "： " }, StringSplitOptions.None), 1, false);
                result.checkmessage = "";
                // i counts from 1, so the test i>16 keeps the non-empty lines from zero-based
                // index 16 onward.
                int i=0;
                foreach (string item in arrmsg)
                {
                    i++;
                    if (i>16)
                        if(item!="")
                            result.checkmessage += item + "\r\n";
                }
                // Keeps only the text before the first line that starts with "-"; "ok\r\n-- end"
                // becomes "ok\r\n".
                result.checkmessage = result.checkmessage.Split(new string[] { "\r\n-" }, StringSplitOptions.None)[0];
                // The connection is closed after one reply.
                tcp.CloseConnect();
                if (!isclose)
                    this.Invoke(new EventHandler(FillControls), this, EventArgs.Empty);

            }
            catch (Exception ex)
            {
                // Invoke throws when the form closed after the check above; no box is shown then.
                if (!isclose)
                    MessageBox.Show(ex.ToString());
            }



        }

        private void DNSCheckAndQueryForm_Load(object sender, EventArgs e)
        {

        }

        private void DNSCheckAndQueryForm_Shown(object sender, EventArgs e)
        {
            Silmoon.Threading.Threads.ExecAsync(_th_net_check);

        }

        void _th_net_check()
        {
            // This runs on a worker thread, so starting the waiting bar is handed to the UI
            // thread.
            this.Invoke(new MethodInvoker(this.processWaitingBar1.Start));
            // AppSettings must hold a literal IP under CheckServerAddress; IPAddress.Parse throws
            // for a missing key or a host name. The port is fixed.
            tcp.ConnectTo(System.Net.IPAddress.Parse(System.Configuration.ConfigurationManager.AppSettings["CheckServerAddress"]), 19561);
            // The request is just the domain followed by CRLF.
            tcp.SendString(this._domain + "\r\n");
        }

        /// <summary>
        /// Runs on the UI thread through Invoke. The list boxes are appended to, not cleared, so
        /// each form expects one call; Stop ends the waiting bar.
        /// </summary>
        void FillControls(object sender, EventArgs e)
        {
            ctlDomainTextBox.Text = result.domain;
            ctlRegistrarTextBox.Text = result.registrar;
            ctlRegisterDateTextBox.Text = result.registerdate;
            ctlEndDateTextBox.Text = result.enddate;
            ctlLastUpdateTextBox.Text = result.lastupdate;
            foreach (string item in result.state)
            {
                ctlDomainStateListBox.Items.Add(item);
            }
            foreach (string item in result.nameserver)
            {
                ctlNameServerListBox.Items.Add(item);
            }
            ctlExpireDaysTextBox.Text = result.domainexpiredays;
            ctlUpdateDaysTextBox.Text = result.domainupdatedays;
            ctlCheckMessageTextBox.Text = result.checkmessage;
            this.processWaitingBar1.Stop(true);
        }

        private void DNSCheckAndQueryForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The flag is set before disposing, so a reply still being parsed skips the Invoke
            // into this form.
            isclose = true;
            this.tcp.Dispose();
        }

    }
}
