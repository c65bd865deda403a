using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DNSPodStandIns;
using DraroMex.Common;
using DraroMex.DNSPodServ;
using DraroMex.MainApp;
using DraroMex.Manager;
using DraroMex.Record;
using DraroMex.Tools;
using Xunit;

namespace DraroMex.Tests
{
    /// <summary>
    /// The client's network jobs against the stand-in servers, started on the client's own ports.
    /// </summary>
    public class NetworkJobsTests : IDisposable
    {
        static readonly string Items = Path.Combine(SampleData.Folder, "dynamic-items-test.xml");
        readonly DNSPodService _service;
        readonly EventServer _events;
        readonly CheckServer _check;

        public NetworkJobsTests()
        {
            SampleData.Reset();
            File.Copy(Path.Combine(SampleData.Folder, "dynamic-items.xml"), Items, true);
            string data = Path.Combine(SampleData.Folder, "dnspod-test.xml");
            _service = new DNSPodService(data, Items);
            _events = new EventServer(data);
            _check = new CheckServer(Path.Combine(SampleData.Folder, "registrations.xml"));
            _service.Start();
            _events.Start();
            _check.Start();
        }

        public void Dispose()
        {
            FormHost.CloseAll();
            Control.CheckForIllegalCrossThreadCalls = false;
            _service.Dispose();
            _events.Dispose();
            _check.Dispose();
        }

        static MainForm OpenMain()
        {
            GBC g = new GBC();
            new FormHost(() => Application.Run(new MainForm(g)));
            return FormHost.Find<MainForm>();
        }

        static void OpenDomain(ManagerForm manager, string domain)
        {
            Button open = FormHost.Field<Button>(manager, "ctlOpenRecordButton");
            Assert.True(FormHost.WaitFor(() => open.Enabled));
            FormHost.Set<TextBox>(manager, "ctlDomainTextBox", t => t.Text = domain);
            FormHost.Click(manager, "ctlOpenRecordButton");
        }

        [Fact]
        public void ManagerOpensAKnownDomainsRecords()
        {
            FormHost.Click(OpenMain(), "管理域名MToolStripMenuItem");
            OpenDomain(FormHost.Find<ManagerForm>(), "example.net");
            RecordListForm list = FormHost.Find<RecordListForm>();
            Assert.Contains("example.net(1002)", list.Text);
            Assert.Equal(3, FormHost.Field<ListView>(list, "ctlRecordListView").Items.Count);
        }

        [Fact]
        public void UnknownDomainAndAReplyNamingAnotherDomainAreNotFound()
        {
            FormHost.Click(OpenMain(), "管理域名MToolStripMenuItem");
            ManagerForm manager = FormHost.Find<ManagerForm>();
            OpenDomain(manager, "nosuch.example");
            Assert.Equal("没有这个域名！", FormHost.AnswerMessageBox());
            // The server finds the domain in any case but names it as the account holds it.
            OpenDomain(manager, "EXAMPLE.COM");
            Assert.Equal("没有这个域名！", FormHost.AnswerMessageBox());
        }

        [Fact]
        public void DomainCheckFillsTheFieldsAndNotesFromTheReply()
        {
            GBC g = new GBC();
            new FormHost(() => Application.Run(new RecordListForm(g, 1001, "example.com", null)));
            FormHost.Click(FormHost.Find<RecordListForm>(), "域名检查CToolStripMenuItem");
            DNSCheckAndQueryForm check = FormHost.Find<DNSCheckAndQueryForm>();
            Func<string, string> text = name => FormHost.Field<TextBox>(check, name).Text;
            Assert.True(FormHost.WaitFor(() => text("ctlDomainTextBox") == "example.com"), text("ctlDomainTextBox"));
            // The domain is the first field filled: the rest are read once the form's thread is done.
            check.Invoke(new Action(() => { }));

            Assert.Equal("Example Registrar, Inc.", text("ctlRegistrarTextBox"));
            Assert.Equal("2005-03-14", text("ctlRegisterDateTextBox"));
            Assert.Equal("2030-03-14", text("ctlEndDateTextBox"));
            Assert.Equal("2025-02-01", text("ctlLastUpdateTextBox"));
            Assert.Equal(new object[] { "clientDeleteProhibited", "clientTransferProhibited" }, FormHost.Field<ListBox>(check, "ctlDomainStateListBox").Items.Cast<object>());
            Assert.Equal(new object[] { "ns1.dnspod.net", "ns2.dnspod.net" }, FormHost.Field<ListBox>(check, "ctlNameServerListBox").Items.Cast<object>());
            Assert.Equal((new DateTime(2030, 3, 14) - DateTime.Today).Days.ToString(), text("ctlExpireDaysTextBox"));
            Assert.Equal((DateTime.Today - new DateTime(2025, 2, 1)).Days.ToString(), text("ctlUpdateDaysTextBox"));
            // Blank lines are dropped and the notes end before the line that starts with "-".
            Assert.Equal("域名使用 DNSPod 的域名服务器。\r\n域名状态正常，可以解析。", text("ctlCheckMessageTextBox"));
        }

        [Fact]
        public void DomainCheckSaysWhenNoCheckServerListens()
        {
            _check.Dispose();
            new FormHost(() =>
            {
                DNSCheckAndQueryForm form = new DNSCheckAndQueryForm("example.com");
                // From here on, the form's controls are to be changed on its own thread only.
                Control.CheckForIllegalCrossThreadCalls = true;
                Application.Run(form);
            });
            DNSCheckAndQueryForm check = FormHost.Find<DNSCheckAndQueryForm>();
            Assert.Equal("不能连接到借口服务器以获取数据！", FormHost.AnswerMessageBox());
            Assert.True(FormHost.WaitFor(() => FormHost.Field<TextBox>(check, "ctlDomainTextBox").Text == "信息获取错误!"));
        }

        static XElement Item(string host)
        {
            foreach (XElement item in XDocument.Load(Items).Descendants("Item"))
                if ((string)item.Attribute("Host") == host) return item;
            return null;
        }

        [Fact]
        public void DynamicDNSManagerEditsSavesAndAppliesTheServiceItems()
        {
            FormHost.Click(OpenMain(), "动态域名DToolStripMenuItem");
            DynamicDNSManagerForm manager = FormHost.Find<DynamicDNSManagerForm>();
            ListView list = FormHost.Field<ListView>(manager, "listView1");
            ToolStripStatusLabel status = FormHost.Field<ToolStripStatusLabel>(manager, "ctlsStatusText");
            Assert.True(FormHost.WaitFor(() => list.Items.Count == 2 && manager.domains != null), status.Text);
            Assert.True(FormHost.Field<ToolStripMenuItem>(manager, "添加动态记录AToolStripMenuItem").Enabled);

            FormHost.Click(manager, "添加动态记录AToolStripMenuItem");
            DynamicDNSAddForm add = FormHost.Find<DynamicDNSAddForm>();
            FormHost.Set<TextBox>(add, "ctlHostTextBox", t => t.Text = "nas");
            FormHost.Click(add, "ctlSubmitButton");
            Assert.True(FormHost.WaitFor(() => list.Items.Count == 3));

            // A double click on an item opens it for editing.
            FormHost.Set<ListView>(manager, "listView1", l => l.Items[0].Selected = true);
            manager.BeginInvoke(new Action(() => manager.GetType().GetMethod("listView1_MouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, new object[] { null, null })));
            DynamicDNSAddForm edit = FormHost.Find<DynamicDNSAddForm>();
            FormHost.Set<TextBox>(edit, "ctlHostTextBox", t => t.Text = "home2");
            FormHost.Click(edit, "ctlSubmitButton");
            Assert.True(FormHost.WaitFor(() => list.Items[0].Text == "home2"));

            FormHost.Set<ListView>(manager, "listView1", l => { l.SelectedItems.Clear(); l.Items[1].Selected = true; });
            FormHost.Click(manager, "删除动态记录DToolStripMenuItem");
            Assert.Equal("office.example.net", FormHost.AnswerMessageBox("Yes"));
            Assert.True(FormHost.WaitFor(() => list.Items.Count == 2));

            FormHost.Click(manager, "保存并应用AToolStripMenuItem");
            Assert.True(FormHost.WaitFor(() => status.Text == "已重新加载动态域名配置!!!"), status.Text);
            Assert.Equal("example.com", (string)Item("nas").Attribute("Domain"));
            Assert.Equal("0x1a2b", (string)Item("home2").Attribute("Marking"));
            Assert.Null(Item("office"));

            FormHost.Click(manager, "服务配置SToolStripMenuItem");
            DNSPodServConfigForm config = FormHost.Find<DNSPodServConfigForm>();
            FormHost.Set<TextBox>(config, "ctlLoginTextBox", t => t.Text = "user@example.com");
            FormHost.Click(config, "ctlOKButton");
            Assert.True(FormHost.WaitFor(() => status.Text.Contains("user@example.com")), status.Text);

            FormHost.Click(manager, "安装服务IToolStripMenuItem");
            Assert.Contains("安装协议", FormHost.Field<TextBox>(FormHost.Find<DNSPodServInstaller>(), "textBox1").Text);
        }

        [Fact]
        public void DynamicDNSManagerSaysWhenNoServiceListens()
        {
            _service.Dispose();
            FormHost.Click(OpenMain(), "动态域名DToolStripMenuItem");
            DynamicDNSManagerForm manager = FormHost.Find<DynamicDNSManagerForm>();
            Assert.Contains("无法连接到DNSPodServ服务", FormHost.AnswerMessageBox());
            Assert.True(FormHost.WaitFor(() => FormHost.Field<ToolStripStatusLabel>(manager, "ctlsStatusText").Text == "无法连接到服务。"));
        }
    }
}
