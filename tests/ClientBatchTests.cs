using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using DraroMex.Batch;
using DraroMex.Common;
using DraroMex.MainApp;
using DraroMex.Record;
using Silmoon.Utility;
using Xunit;

namespace DraroMex.Tests
{
    public class ClientBatchTests : IDisposable
    {
        public void Dispose()
        {
            FormHost.CloseAll();
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        static T Load<T>(string file)
        {
            using (FileStream fs = File.OpenRead(Path.Combine(SampleData.Tasks, file)))
                return (T)new XmlSerializer(typeof(T)).Deserialize(fs);
        }

        static void Save(object param, string file)
        {
            using (FileStream fs = File.Create(Path.Combine(SampleData.Tasks, file)))
                new XmlSerializer(param.GetType()).Serialize(fs, param);
        }

        /// <summary>
        /// Saves a task as RecordTaskForm does: its two XML files and a line in tasks_list.txt.
        /// </summary>
        static void SaveTask(string action, int domainID, ModifyRecordParam mp, FindRecordParam fp, int number)
        {
            Directory.CreateDirectory(SampleData.Tasks);
            Save(mp, number + ".xml");
            Save(fp, (number + 1) + ".xml");
            File.AppendAllText(Path.Combine(SampleData.Tasks, "tasks_list.txt"), action + "|" + domainID + "|" + number + ".xml|" + (number + 1) + ".xml\r\n");
        }

        [Fact]
        public void RecordTaskFormRefusesSavingBeforeAnalysisThenSavesTheTask()
        {
            SampleData.Reset();
            // The form's controls are filled on its own thread.
            Control.CheckForIllegalCrossThreadCalls = true;
            GBC g = new GBC();
            new FormHost(() => Application.Run(new RecordListForm(g, 1001, "example.com", null)));
            RecordListForm list = FormHost.Find<RecordListForm>();
            Assert.Equal(5, FormHost.Field<ListView>(list, "ctlRecordListView").Items.Count);
            FormHost.Click(list, "批量任务TToolStripMenuItem");
            RecordTaskForm task = FormHost.Find<RecordTaskForm>();
            ComboBox isp = FormHost.Field<ComboBox>(task, "ctlISPDropDownList");
            Assert.True(FormHost.WaitFor(() => isp.SelectedIndex == 0), "the lists were not filled");

            FormHost.Click(task, "ctlModifyToButton");
            ModifyRecordForm modify = FormHost.Find<ModifyRecordForm>();
            FormHost.Set<CheckBox>(modify, "ctlValueCheckBox", c => c.Checked = true);
            FormHost.Set<TextBox>(modify, "ctlValueTextBox", t => t.Text = "203.0.113.7");
            FormHost.Click(modify, "ctlOKButton");
            Assert.True(FormHost.WaitFor(() => modify.IsDisposed || !modify.Visible));

            FormHost.Click(task, "ctlSaveTasksButton");
            Assert.Contains("请先点击分析任务", FormHost.AnswerMessageBox());
            Assert.False(Directory.Exists(SampleData.Tasks));

            FormHost.Set<TextBox>(task, "ctlSubDomainTextBox", t => t.Text = "www");
            FormHost.Click(task, "ctlAnalysisTasksButton");
            Assert.Contains("记录为2条", FormHost.AnswerMessageBox());
            FormHost.Click(task, "ctlSaveTasksButton");
            Assert.Contains("保存成功", FormHost.AnswerMessageBox());

            string[] line = File.ReadAllLines(Path.Combine(SampleData.Tasks, "tasks_list.txt")).Single().Split('|');
            Assert.Equal(new[] { "modify", "1001" }, line.Take(2));
            ModifyRecordParam mp = Load<ModifyRecordParam>(line[2]);
            FindRecordParam fp = Load<FindRecordParam>(line[3]);
            Assert.True(mp.Confirm && mp.mValue && !mp.mSubname && !mp.FillModify);
            Assert.Equal("203.0.113.7", mp.FillModifyRecord.Value);
            Assert.True(fp.Confirm && fp.fSubname && !fp.fType && !fp.fISP && !fp.fValue);
            Assert.Equal("www", fp.FilterInfo.Subname);
        }

        static TaskExecuteForm OpenTasks()
        {
            GBC g = new GBC();
            new FormHost(() => Application.Run(new MainForm(g)));
            FormHost.Click(FormHost.Find<MainForm>(), "批量任务TToolStripMenuItem");
            return FormHost.Find<TaskExecuteForm>();
        }

        static string Execute(TaskExecuteForm tasks, int index)
        {
            FormHost.Set<ListView>(tasks, "ctlTaskListView", l => l.Items[index].Selected = true);
            FormHost.Click(tasks, "ctlExecuteButton");
            return FormHost.AnswerMessageBox();
        }

        [Fact]
        public void TaskExecuteFormRunsSavedModifyAndRemoveTasksOnMatchingRecordsOnly()
        {
            SampleData.Reset();
            FindRecordParam www = new FindRecordParam { fSubname = true, fISP = true, Confirm = true };
            www.FilterInfo.Subname = "www";
            ModifyRecordParam value = new ModifyRecordParam { mValue = true, Confirm = true };
            value.FillModifyRecord.Value = "203.0.113.99";
            SaveTask("modify", 0, value, www, 100000);
            FindRecordParam mx = new FindRecordParam { fType = true, Confirm = true };
            mx.FilterInfo.Type = RecordType.MX;
            SaveTask("remove", 1001, new ModifyRecordParam(), mx, 200000);

            TaskExecuteForm tasks = OpenTasks();
            // Domain ID 0: the default-line www records of both domains.
            Assert.Contains("共处理记录2条", Execute(tasks, 0));
            Assert.Equal("203.0.113.99", (string)SampleData.Record(1).Attribute("Value"));
            Assert.Equal("203.0.113.99", (string)SampleData.Record(11).Attribute("Value"));
            Assert.Equal("www", (string)SampleData.Record(11).Attribute("Subname"));
            Assert.Equal("192.0.2.11", (string)SampleData.Record(2).Attribute("Value"));
            Assert.Equal("192.0.2.20", (string)SampleData.Record(3).Attribute("Value"));

            Assert.Contains("共处理记录1条", Execute(tasks, 1));
            Assert.Null(SampleData.Record(4));
            Assert.NotNull(SampleData.Record(3));
        }

        [Fact]
        public void WholeRecordModifyKeepsEachRecordsOwnID()
        {
            SampleData.Reset();
            FindRecordParam a = new FindRecordParam { fType = true, fISP = true, Confirm = true };
            ModifyRecordParam whole = new ModifyRecordParam { FillModify = true, Confirm = true };
            whole.FillModifyRecord = new RecordInfo { ID = 77, Subname = "web", Type = RecordType.A, Value = "198.51.100.77", TTL = 600 };
            SaveTask("modify", 1001, whole, a, 300000);

            Assert.Contains("共处理记录2条", Execute(OpenTasks(), 0));
            foreach (int id in new[] { 1, 3 })
            {
                Assert.Equal("web", (string)SampleData.Record(id).Attribute("Subname"));
                Assert.Equal("600", (string)SampleData.Record(id).Attribute("TTL"));
            }
            Assert.Null(SampleData.Record(77));
            Assert.Equal("www", (string)SampleData.Record(2).Attribute("Subname"));
        }
    }
}
