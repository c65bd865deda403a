/*
 * Runs a window that manages the dynamic DNS records of the local DNSPodServ service over an SMMP
 * connection to the loopback address. Once the form is shown it connects, and when the link comes
 * up it enables the editing menus and asks the service for its record XML and its domain list.
 * Replies arrive as packets keyed by a "cmd" message and are handled on the form's thread; the
 * record XML becomes the shared xmlDoc, from which the list view is built and records are removed.
 * Edits change only that local document and set modified; SubmitConfig sends the whole document
 * back, ApplyConfig asks for a reload, and closing the form sends whichever of the two is still
 * pending.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using Silmoon.Windows.Controls;
using Silmoon.Net;
using Silmoon;
using System.Xml;
using System.Collections.Specialized;
using Silmoon.Service;
using System.ServiceProcess;
using DraroMex.Common;
using DraroMex.Properties;

namespace DraroMex.DNSPodServ
{
    public partial class DynamicDNSManagerForm : Form
    {
        /// <summary>
        /// Connection to the service; its error, event and data handlers are wired in the
        /// constructor, and it is disposed when the form closes.
        /// </summary>
        public Smmp tcp = new Smmp();
        /// <summary>
        /// Working copy of the service's record configuration. It is replaced by each
        /// returnrecordxml reply, edited locally by RemoveRecord, and serialized whole by
        /// SubmitConfig, so any unsubmitted edit is lost when a refresh reloads it.
        /// </summary>
        public XmlDocument xmlDoc = new XmlDocument();
        public GBC _g;
        /// <summary>
        /// Controls the Windows service for the restart menu item; its state-change event drives
        /// the second half of a restart.
        /// </summary>
        ServiceControl sc = new ServiceControl();
        /// <summary>
        /// Domain names from the last getdomains reply, one per non-empty line; it stays null until
        /// that reply arrives.
        /// </summary>
        public string[] domains;

        /// <summary>
        /// Unsaved-edit flag and a separate flag for a pending ddnsreload. Setting modified to true
        /// also sets _needReapply; setting it false leaves _needReapply alone, so a submit still
        /// triggers a reload on close.
        /// </summary>
        bool _modified = false;
        bool _needReapply = false;
        public bool modified { get { return _modified; } set { if (value) _needReapply = true; _modified = value; } }

        public DynamicDNSManagerForm(GBC g)
        {
            // The shared object is stored before anything else so that the service-state handler
            // can show tips through it.
            _g = g;

            // Controls must exist before the handlers below can touch them, because the handlers
            // write to the status label and the list.
            InitializeComponent();
            tcp.OnError += new SmmpOnErrorEventHander(tcp_OnError);
            tcp.OnTcpEvents += new SmmpOptionEventHander(tcp_OnTcpEvents);
            tcp.OnReceivedData += new SmmpReceiveDataEventHander(tcp_OnReceivedData);
            sc.OnServiceStateChange += new SmServiceEventHandler(sc_OnServiceStateChange);

            Icon = Resources.dnspod_software;
            // The form shows itself, so creating it is enough to open the window; the connection
            // starts later, from the Shown event.
            this.Show();
        }

        void sc_OnServiceStateChange(object sender, SmServiceEventArgs e)
        {
            _g.ShowTipMsg("DNSPod " + e.ServiceOption + " " + e.CompleteState);
            // Only a restart stops the service here: its start follows once the stop has finished.
            if (e.ServiceOption == ServiceOptions.Stop) sc.AsyncService("DNSPodServ", ServiceOptions.Start);
        }

        void tcp_OnTcpEvents(TcpStruct localTcpInfo, TcpStruct remoteTcpInfo, TcpOptionType type, __listen__readSmmp tcpReader)
        {
            // Every SMMP event is echoed to the status bar before the switch, so even the cases
            // that do nothing leave a trace there.
            ctlsStatusText.Text = "SMMP Event : " + type;
            switch (type)
            {
                case TcpOptionType.LinkToServer:
                    break;
                // This case, not TcpLinkSuccess, counts as a usable link: the menus are enabled
                // and the first refresh is sent.
                case TcpOptionType.RequireLink:
                    OnConnected();
                    this.RefreshList();
                    ctlsStatusText.Text = "已连接到DNSPodServ服务。";
                    break;
                case TcpOptionType.RequireLinkSuccess:
                    break;
                case TcpOptionType.TcpLinkSuccess:
                    break;
                // Losing the link disables the same six menu items that OnConnected enables, so no
                // save or edit can be sent without a connection.
                case TcpOptionType.TcpOut:
                    OnDisconnected();
                    ctlsStatusText.Text = "丢失链接！";
                    break;
                case TcpOptionType.ReceivePing:
                    break;
                case TcpOptionType.SendPing:
                    break;
                case TcpOptionType.SendPong:
                    break;
            }
        }

        void tcp_OnError(TcpStruct localTcpInfo, TcpStruct remoteTcpInfo, TcpError Error, Exception Ex, TcpOptionType type, __listen__readSmmp tcpReader)
        {
            switch (Error)
            {
                case TcpError.NetError:

                    break;
                // A refused connection gets its own message and returns early; every other error
                // falls through to the generic box after the switch.
                case TcpError.ServerRefuse:
                    MessageBox.Show("无法连接到DNSPodServ服务，请确定已经安装并且启动了DNSPodServ。\r\n\r\n如果要安装请点击 服务->安装服务。", "动态域名服务未安装或未启动",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ctlsStatusText.Text = "无法连接到服务。";
                    return;
                case TcpError.ServerReject:

                    break;
                case TcpError.UnKnown:

                    break;
                case TcpError.TryConnectTimeOut:

                    break;
                case TcpError.OK:
                    break;
                default:
                    break;
            }
            MessageBox.Show("SMMP Error:\r\n\t" + Error, "未知错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            ctlsStatusText.Text = "SMMP Event : " + Error;
        }
        void tcp_OnReceivedData(TcpStruct localTcpInfo, TcpStruct remoteTcpInfo, Silmoon.Net.SmmpPacket packet, Silmoon.Net.__listen__readSmmp tcpReader)
        {
            // A packet with no "cmd" entry reads as null from the collection and is ignored, as is
            // any command not listed below.
            if (!string.IsNullOrEmpty(packet.Messages["cmd"]))
            {
                switch (packet.Messages["cmd"])
                {
                    case "returnrecordxml":
                        // Invoke runs the handler on the form's thread and waits for it to finish,
                        // so list and status updates happen on the thread that owns the controls.
                        this.Invoke(new ThreadInvokeHandler(__message_cmd_returnrecordxml), packet, tcpReader);
                        break;
                    case "returndomains":
                        this.Invoke(new ThreadInvokeHandler(__message_cmd_returndomains), packet, tcpReader);
                        break;
                    case "errmsg":
                        this.Invoke(new ThreadInvokeHandler(__message_cmd_errmsg), packet, tcpReader);
                        break;
                    default:
                        break;
                }
            }
        }

        private void __message_cmd_returndomains(SmmpPacket packet, __listen__readSmmp tcpReader)
        {
            string xml = tcp.DataEncoding.GetString(packet.ContentBuffer);
            // Splitting on CRLF with empty entries removed turns "a.com\r\n\r\nb.com\r\n" into two
            // domains, so blank lines and a trailing newline add nothing.
            domains = xml.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

        }
        private void __message_cmd_returnrecordxml(SmmpPacket packet, __listen__readSmmp tcpReader)
        {
            string xml = tcp.DataEncoding.GetString(packet.ContentBuffer);
            // LoadXml replaces the whole shared document, which discards any local edit that was
            // not submitted.
            xmlDoc.LoadXml(xml);
            XmlElement root = xmlDoc["Record"]["Dynamic"]["Items"];
            listView1.BeginUpdate();
            listView1.Items.Clear();
            foreach (XmlNode node in root.ChildNodes)
            {
                // Each child's six attributes fill the six columns in order, which puts Marking at
                // sub-item 5, the index that delete and double-click read back.
                ListViewItem item = new ListViewItem(new string[] { node.Attributes["Host"].Value, node.Attributes["Domain"].Value, 
                    node.Attributes["Network"].Value, node.Attributes["Type"].Value, node.Attributes["Enable"].Value, node.Attributes["Marking"].Value });
                listView1.Items.Add(item);
            }
            listView1.EndUpdate();
            ctlsStatusText.Text = "刷新列表中...完成.";
        }
        private void __message_cmd_errmsg(SmmpPacket packet, __listen__readSmmp tcpReader)
        {
            ctlsStatusText.Text = packet.Messages["message"] + "!!!";
        }

        public void 链接服务CToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!tcp.Connected)
            {
                tcp.AsyncConnectTo(IPAddress.Loopback, 45782);
            }
            else
            {
                MessageBox.Show("已经连接到服务。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void 刷新动态记录RToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefreshList();
        }
        private void 删除动态记录DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count != 0)
            {
                // Only the first selected row is used, and it is identified by its Marking text
                // rather than its position.
                string marking = listView1.SelectedItems[0].SubItems[5].Text;
                RemoveRecord(marking);
            }
        }
        private void 添加动态记录AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes null where the double-click handler passes a row's marking.
            new DynamicDNSAddForm(null, this);
        }
        private void RefreshList()
        {
            // When there are unsaved edits, Yes submits them before reloading; No drops them,
            // because the reply will overwrite xmlDoc.
            if (modified)
                if (MessageBox.Show("当前服务的配置已经更改，如果刷新会丢失您刚才对服务所做的操作。\r\n\t点击【是】将配置提交到服务后刷新，这样也就将新配置写入到服务\r\n\t点击【否】撤销刚才的所有操作，重新加载服务的配置。",
                    "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes) SubmitConfig();
            // Cleared on both answers, since the reload makes the local copy match the service
            // again.
            modified = false;
            SmmpPacket packet = new SmmpPacket(true);
            packet.Messages.Add("cmd", "getrecordxml");
            // Next(100, 999) excludes its upper bound, so IDs fall between 100 and 998 and two
            // packets can share one.
            packet.MessageID = new Random().Next(100, 999);
            tcp.SendData(packet);
            // The domain list is requested separately, right after the records, in a packet of its
            // own.
            SmmpPacket packet2 = new SmmpPacket(true);
            packet2.Messages.Add("cmd", "getdomains");
            packet2.MessageID = new Random().Next(100, 999);
            tcp.SendData(packet2);
            ctlsStatusText.Text = "刷新列表中...";
        }
        private void SubmitConfig()
        {
            MemoryStream ms = new MemoryStream();
            // The document is saved into memory and read back as text, then re-encoded with the
            // connection's own encoding before it is sent.
            xmlDoc.Save(ms);
            ms.Position = 0;
            StreamReader sr = new StreamReader(ms);
            string xml = sr.ReadToEnd();
            sr.Close();
            ms.Close();
            SmmpPacket packet = new SmmpPacket(true);
            // The message collection is replaced with a new one before "cmd" is added, so the
            // packet carries only that entry.
            packet.Messages = new NameValueCollection();
            packet.Messages.Add("cmd", "setrecordxml");
            packet.MessageID = new Random().Next(100, 999);
            packet.ContentBuffer = tcp.DataEncoding.GetBytes(xml);
            tcp.SendData(packet);
            ctlsStatusText.Text = "已将配置发送到服务.";
            // This clears modified but not _needReapply, so the service is still asked to reload
            // on close unless ApplyConfig ran.
            modified = false;
        }
        private void ApplyConfig()
        {
            SmmpPacket packet = new SmmpPacket(true);
            // Carries no content; the service reloads whatever it last received, so SubmitConfig
            // must be sent first for local edits to take effect.
            packet.Messages.Add("cmd", "ddnsreload");
            packet.MessageID = new Random().Next(100, 999);
            tcp.SendData(packet);
            ctlsStatusText.Text = "已经要求动态域名服务重新加载配置和刷新DDNS项目.";
        }
        private void RemoveRecord(string marking)
        {
            XmlElement root = xmlDoc["Record"]["Dynamic"]["Items"];
            foreach (XmlNode node in root.ChildNodes)
            {
                // Records are matched by their Marking attribute, and each match asks for
                // confirmation; answering No stops the method before the list or the flags change.
                if (node.Attributes["Marking"].Value == marking)
                {
                    if (MessageBox.Show(node.Attributes["Host"].Value + "." + node.Attributes["Domain"].Value, "删除确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        xmlDoc["Record"]["Dynamic"]["Items"].RemoveChild(node);
                    else
                        return;
                }
            }

            // The list is rebuilt from the edited document, so it shows the removal before
            // anything is sent to the service.
            listView1.BeginUpdate();
            listView1.Items.Clear();
            foreach (XmlNode node in root.ChildNodes)
            {
                ListViewItem item = new ListViewItem(new string[] { node.Attributes["Host"].Value, node.Attributes["Domain"].Value, 
                    node.Attributes["Network"].Value, node.Attributes["Type"].Value, node.Attributes["Enable"].Value, node.Attributes["Marking"].Value });
                listView1.Items.Add(item);
            }
            listView1.EndUpdate();
            ctlsStatusText.Text = "删除成功,但未保存到服务,稍后记得提交保存.";
            // Setting modified also sets the reload flag, so closing the form will both submit and
            // apply this removal.
            modified = true;
            UpdateListView();
        }
        private void OnDisconnected()
        {
            保存SToolStripMenuItem.Enabled = false;
            保存并应用AToolStripMenuItem.Enabled = false;
            添加动态记录AToolStripMenuItem.Enabled = false;
            删除动态记录DToolStripMenuItem.Enabled = false;
            刷新动态记录RToolStripMenuItem.Enabled = false;
            服务配置SToolStripMenuItem.Enabled = false;
        }
        private void OnConnected()
        {
            保存SToolStripMenuItem.Enabled = true;
            保存并应用AToolStripMenuItem.Enabled = true;
            添加动态记录AToolStripMenuItem.Enabled = true;
            删除动态记录DToolStripMenuItem.Enabled = true;
            刷新动态记录RToolStripMenuItem.Enabled = true;
            服务配置SToolStripMenuItem.Enabled = true;
        }
        /// <summary>
        /// Public so that another form can redraw the list after it has changed xmlDoc; it fails if
        /// no record XML has been loaded yet.
        /// </summary>
        public void UpdateListView()
        {
            XmlElement root = xmlDoc["Record"]["Dynamic"]["Items"];
            listView1.BeginUpdate();
            listView1.Items.Clear();
            foreach (XmlNode node in root.ChildNodes)
            {
                ListViewItem item = new ListViewItem(new string[] { node.Attributes["Host"].Value, node.Attributes["Domain"].Value, 
                    node.Attributes["Network"].Value, node.Attributes["Type"].Value, node.Attributes["Enable"].Value, node.Attributes["Marking"].Value });
                listView1.Items.Add(item);
            }
            listView1.EndUpdate();
        }

        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listView1.SelectedItems.Count != 0)
            {
                // Hands the row's marking to the add form along with this form, the same path the
                // add menu uses with null.
                string marking = listView1.SelectedItems[0].SubItems[5].Text;
                new DynamicDNSAddForm(marking, this);
            }
        }

        private void DynamicDNSManagerForm_Load(object sender, EventArgs e)
        {

        }

        private void DynamicDNSManagerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Submit comes before apply so that the reload sees the new document, and both come
            // before Dispose because they need the open connection.
            if (modified)
                SubmitConfig();
            if (_needReapply)
                ApplyConfig();
            tcp.Dispose();
        }

        private void 重启服务RToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The stop is asynchronous; sc_OnServiceStateChange sends the start once it has finished.
            sc.AsyncService("DNSPodServ", ServiceOptions.Stop);
        }

        public void 服务配置SToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opened modally and owned by this form, so the manager stays blocked until the dialog
            // closes.
            new DNSPodServConfigForm(this).ShowDialog(this);
        }

        private void 安装服务IToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new DNSPodServInstaller(this).ShowDialog();
        }

        private void 退出XToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void 保存SToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SubmitConfig();
        }

        private void 保存并应用AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same order as on close: the document is sent first, then the reload is requested.
            SubmitConfig();
            ApplyConfig();
        }

        private void DynamicDNSManagerForm_Shown(object sender, EventArgs e)
        {
            // Connects once the window is visible, so any refusal message appears over the shown
            // form; the menu item uses the same address and port.
            tcp.AsyncConnectTo(IPAddress.Loopback, 45782);
        }
    }
}
