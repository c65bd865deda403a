/*
 * Connects over TCP to a local service on loopback port 45782, sends it backtick-separated text
 * commands, and shows its replies in a list view and two status labels. Every reply enters through
 * _tcp_OnReceivedData, which splits the text on '`' and dispatches on the first field, then on the
 * second, to the action, list, info, message or text handler. A task listing is expected as a
 * listtasks_start action, one ddnsunit line per record, then a listtasks_end action, so the list
 * is cleared and refilled between BeginUpdate and EndUpdate. Closing unsubscribes the handler,
 * sends a write-tasks request and disposes the connection once the form has closed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using Silmoon;
using Silmoon.Net;
using Silmoon.Windows;
using DraroMex.Common;
using DraroMex.Service;
namespace DraroMex.DDNS
{
    public partial class DDNSManagerForm : Form
    {
        /// <summary>
        /// Shared context object passed on to the setup and account forms.
        /// </summary>
        GBC _g;
        SmTcp _tcp = new SmTcp();
        /// <summary>
        /// Compared as a string with the version the service reports in a requireversion message,
        /// so any difference, older or newer, starts an update.
        /// </summary>
        string _version = "3";
        public DDNSManagerForm(GBC g)
        {
            _g = g;
            InitializeComponent();
            Icon = Properties.Resources.dnspod_software;

            // The handler is attached before Show, so it is already in place when Shown starts the
            // connect.
            _tcp.OnReceivedData += new TcpReceiveDataEventHander(_tcp_OnReceivedData);
            Show();
        }

        private void _tcp_OnReceivedData(Silmoon.Net.TcpStruct localTcpInfo, Silmoon.Net.TcpStruct remoteTcpInfo, byte[] data, ITcpReader tcpReader)
        {
            // Decoded with the connection's own encoding, then split on backticks;
            // "system`list`ddnsunit`..." gives the fields system, list, ddnsunit and so on. A
            // message whose first field is anything other than "system" is ignored.
            string dataString = _tcp.DataEncoding.GetString(data);
            string[] cmdArr = dataString.Split('`');
            switch (cmdArr[0])
            {
                case "system":
                    __system(dataString, cmdArr, tcpReader);
                    break;
            }
        }
        private void __system(string dataString, string[] cmdArr, ITcpReader tcpReader)
        {
            // Unknown second fields match no case and are ignored.
            switch (cmdArr[1])
            {
                case "action":
                    __system_action(dataString, cmdArr, tcpReader);
                    break;
                case "list":
                    __system_list(dataString, cmdArr, tcpReader);
                    break;
                case "info":
                    __system_info(dataString, cmdArr, tcpReader);
                    break;
                case "message":
                    __system_message(dataString, cmdArr, tcpReader);
                    break;
                case "text":
                    __system_text(dataString, cmdArr, tcpReader);
                    break;
            }

        }

        private void __system_text(string dataString, string[] cmdArr, ITcpReader tcpReader)
        {
            switch (cmdArr[2])
            {
                // After a removal is confirmed, status and tasks are requested again, so the
                // deleted row drops out when the list is rebuilt.
                case "remove_task_succeed":
                    ctlsStatusText.Text = "纪录删除成功!";
                    RefreshControl(false);
                    break;
                case "writen_tasks_succeed":
                    ctlsStatusText.Text = "配置写入成功!";
                    MessageBox.Show("配置写入成功", "_msg", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case "writen_tasks_failed":
                    ctlsStatusText.Text = "配置写入失败!";
                    MessageBox.Show("配置写入失败", "_msg", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
            }
        }
        private void __system_message(string dataString, string[] cmdArr, ITcpReader tcpReader)
        {
            switch (cmdArr[2])
            {
                case "service_shutdown":
                    ctlsStatusText.Text = "丢失连接...";
                    MessageBox.Show(this,"失去与DNSPodServ的连接...(DNSPod shutdown...)");
                    this.Close();
                    break;
                case "requireversion":
                    // For example, "system`message`requireversion`2" compares "2" with "3"; they
                    // differ, so the form closes and the service update runs.
                    if (cmdArr[3] != _version)
                    {
                        MessageBox.Show(this, "DNSPod服务 需要升级(" + cmdArr[3] + "," + _version + ")!\r\n点击确定开始升级!");
                        this.Close();

                        new DNSPodSetupClass(_g).UpdateDNSPodServ();
                    }
                    break;
            }
        }
        private void __system_info(string dataString, string[] cmdArr, ITcpReader tcpReader)
        {
            // The third field has the form "login:value", e.g. "login:true". The part after the
            // colon is converted by SmString.StringToBool, and a false result also shows a prompt
            // to set an account.
            switch (cmdArr[2].Split(':')[0])
            {
                case "login":
                    if (SmString.StringToBool(cmdArr[2].Split(':')[1]))
                    {
                        ctlsStatusInfo.Text = "已登陆DNSPod";
                    }
                    else
                    {
                        ctlsStatusInfo.Text = "未登陆DNSPod";
                        MessageBox.Show(this, "没有给DNSPod设置一个有效的DNSPod帐户，请先在帐户菜单中设置！");
                    }
                    break;
            }
        }
        private void __system_list(string dataString, string[] cmdArr, ITcpReader tcpReader)
        {
            switch (cmdArr[2])
            {
                case "ddnsunit":
                    __system_list_ddnsunit(dataString, cmdArr, tcpReader);
                    break;
            }

        }
        private void __system_list_ddnsunit(string dataString, string[] cmdArr, ITcpReader tcpReader)
        {
            // The fourth field holds tab-separated record fields, which are reordered into the
            // columns. For "a\tb\tc\td" the row shows host c, domain a, TTL d and DomainID b.
            string[] unit = cmdArr[3].Split('\t');

            listView1.Items.Add(new ListViewItem(new string[] { unit[2], unit[0], unit[3], unit[1] }));
        }
        private void __system_action(string dataString, string[] cmdArr, ITcpReader tcpReader)
        {
            switch (cmdArr[2])
            {
                case "listtasks_start":
                    // Pairs with EndUpdate on listtasks_end; the list stays frozen until that end
                    // marker arrives.
                    listView1.BeginUpdate();
                    listView1.Items.Clear();
                    break;
                case "listtasks_end":
                    listView1.EndUpdate();
                    break;
            }

        }


        private void DDNSManagerForm_Shown(object sender, EventArgs e)
        {
            // The connect attempt runs on a background thread so that the form stays responsive
            // while the loopback connection is made. The status label is set on the form's thread.
            ExecAsync(new ThreadStart(ConnectToService));
        }

        private void ExecAsync(ThreadStart start)
        {
            Thread thread = new Thread(start);
            // Background threads do not keep the process alive once the last form closes.
            thread.IsBackground = true;
            thread.Start();
        }
        private void ConnectToService()
        {
            // Blocks only this worker thread until the connect attempt finishes.
            TcpResult result = _tcp.ConnectTo(IPAddress.Loopback, 45782);
            if (!result.Success)
            {
                MessageBox.Show("错误:\r\n\t" + result.Error, "_err", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.Invoke(new MethodInvoker(delegate { ctlsStatusText.Text = "无法连接到DNSPodServ服务...请确定已经安装并且启动了DNSPodServ服务..."; }));
            }
            else
            {
                this.Invoke(new MethodInvoker(delegate { ctlsStatusText.Text = "已经连接到DNSPodServ服务..."; }));
                // The login request comes first so the info reply can set the login label; the
                // status and task requests follow it.
                _tcp.SendString("system`login`");
                RefreshControl(true);
            }
        }

        private void 登陆帐户LToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AccountSetForm account = new AccountSetForm(_g, _tcp);
            if (account.ShowDialog() == DialogResult.OK)
            {
                MessageBox.Show("设置成功！", "_msg", MessageBoxButtons.OK, MessageBoxIcon.Information);
                RefreshControl(true);
            }
        }

        private void 添加动态纪录AToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            addTask();
        }

        private void 删除动态纪录DToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            delTask();
        }

        private void 更新服务配置UToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The reply is handled in __system_text as writen_tasks_succeed or
            // writen_tasks_failed.
            _tcp.SendString("do`writetasks");
        }

        private void 刷新纪录列表RToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _tcp.SendString("show`tasks?");
        }

        private void 添加动态纪录AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addTask();
        }

        private void 删除动态纪录DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            delTask();
        }
        private void delTask()
        {
            // Only an explicit No cancels; with nothing selected the loop sends nothing.
            if (MessageBox.Show("确定要删除所选项目吗？", "_que", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            foreach (ListViewItem item in listView1.SelectedItems)
            {
                // Sends one remove command per selected row, built from the DomainID column
                // (sub-item 3) and the host name (sub-item 0), e.g. "set`task`remove`42`www". The
                // row leaves the list only when remove_task_succeed arrives and the list is
                // rebuilt.
                _tcp.SendString("set`task`remove`" + item.SubItems[3].Text + "`" + item.SubItems[0].Text);
            }

        }
        private void addTask()
        {
            AddDDNSForm adf = new AddDDNSForm(_tcp);
            if (adf.ShowDialog() == DialogResult.OK)
            {
                // The list is reloaded only when the dialog returns OK; a cancel leaves it
                // untouched.
                RefreshControl(false);
            }
        }

        private void DDNSManagerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs after FormClosing has already sent its write request, so the connection is
            // still open for that send.
            _tcp.Dispose();
        }

        private void RefreshControl(bool refreshstate)
        {
            // Sends the status query before the task query.
            _tcp.SendString("show`status?");
            _tcp.SendString("show`tasks?");
        }

        private void DDNSManagerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsubscribed first so that replies arriving while the form shuts down no longer
            // touch its controls.
            _tcp.OnReceivedData -= new TcpReceiveDataEventHander(_tcp_OnReceivedData);
            _tcp.SendString("do`writetasks");
            // Delays the close by 300 ms after the write request, before FormClosed disposes the
            // connection.
            Thread.Sleep(300);
        }

        private void 安装DDNS服务IToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Setup runs on a background thread, while uninstall below runs on the form's thread
            // and blocks it until it returns.
            Thread thread = new Thread(new DNSPodSetupClass(_g).SetupDNSPodServ);
            thread.IsBackground = true;
            thread.Start();

        }

        private void 卸载DDNS服务UToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DNSPodSetupClass setup = new DNSPodSetupClass(_g);
            setup.Uninstall(true);

        }

        private void aToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DNSPodSetupClass setup = new DNSPodSetupClass(_g);
            setup.UpdateDNSPodServ();
        }

        private void 强制DDNS升级FToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The designer keeps this menu item hidden, so this handler runs only if the item is
            // made visible elsewhere.
            new DNSPodSetupClass(_g).UpdateDNSPodServ();
        }
    }
}
