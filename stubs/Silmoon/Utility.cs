// Stand-in for Silmoon.Utility's DNS record type, shared by the batch tasks and the dplib
// stand-in. Saved tasks are XmlSerializer files of this class.
namespace Silmoon.Utility
{
    /// <summary>
    /// Numbered as the record type list of the batch task form: item "1,A…" is A.
    /// </summary>
    public enum RecordType { A = 1, CNAME, MX, URL, NS, TXT, AAAA }

    /// <summary>
    /// Record lines, as the text of the batch task form's line list.
    /// </summary>
    public static class ISP
    {
        public const string Default = "1,DEF(默认)";
    }

    public class RecordInfo
    {
        public int ID;
        public string Subname = "";
        public RecordType Type = RecordType.A;
        public string Isp = ISP.Default;
        public string Value = "";
        public int TTL = 3600;
        public int MXLevel;
        public bool Enable = true;
    }
}
