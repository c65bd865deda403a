using DraroMex.Batch;
using Silmoon.Utility;
using Xunit;

namespace DraroMex.Tests
{
    public class BatchTests
    {
        static RecordInfo Record(int id, string subname, RecordType type, string isp, string value)
        {
            return new RecordInfo { ID = id, Subname = subname, Type = type, Isp = isp, Value = value };
        }

        static readonly RecordInfo[] Records =
        {
            Record(1, "www", RecordType.A, ISP.Default, "192.0.2.1"),
            Record(2, "www", RecordType.A, "2,TEL(电信)", "192.0.2.1"),
            Record(3, "www", RecordType.CNAME, ISP.Default, "host.example"),
            Record(4, "mail", RecordType.A, ISP.Default, "192.0.2.1"),
        };

        [Fact]
        public void CheckedFieldsCombineWithAndAndLeaveTheCallersArray()
        {
            FindRecordParam find = new FindRecordParam();
            find.FilterInfo = Record(0, "www", RecordType.A, ISP.Default, "192.0.2.1");
            find.fSubname = true;
            find.fType = true;
            find.fISP = true;

            RecordInfo[] found = new TaskGetClass().GetTasksArray(Records, find);

            Assert.Equal(new[] { 1 }, System.Array.ConvertAll(found, r => r.ID));
            Assert.Equal(new[] { 1, 2, 3, 4 }, System.Array.ConvertAll(Records, r => r.ID));
        }

        [Fact]
        public void NoCheckedFieldKeepsEveryRecordAndValueAloneNarrows()
        {
            FindRecordParam find = new FindRecordParam();
            find.FilterInfo = Record(0, "", RecordType.A, ISP.Default, "192.0.2.1");
            TaskGetClass tasks = new TaskGetClass();

            Assert.Equal(4, tasks.GetTasksArray(Records, find).Length);
            find.fValue = true;
            Assert.Equal(new[] { 1, 2, 4 }, System.Array.ConvertAll(tasks.GetTasksArray(Records, find), r => r.ID));
        }
    }
}
