using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DraroMex.Tests
{
    /// <summary>
    /// A fresh copy of the sample account for each test, where the tests' settings point the
    /// client, and an empty tasks folder.
    /// </summary>
    public static class SampleData
    {
        public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string Tasks = Path.Combine(Folder, "tasks");

        public static void Reset()
        {
            File.Copy(Path.Combine(Folder, "dnspod-data.xml"), Path.Combine(Folder, "dnspod-test.xml"), true);
            if (Directory.Exists(Tasks)) Directory.Delete(Tasks, true);
        }

        /// <summary>
        /// The record with this ID in the test data, or null when it is gone.
        /// </summary>
        public static XElement Record(int id)
        {
            return XDocument.Load(Path.Combine(Folder, "dnspod-test.xml")).Descendants("Record")
                .FirstOrDefault(r => (int)r.Attribute("ID") == id);
        }
    }
}
