// Stand-in for dplib, the DNSPod API client. Instead of the DNSPod API it keeps one account's
// domains and records in an XML data file, and writes every change back to that file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Silmoon.Utility;

namespace dplib
{
    public class Domain
    {
        public int ID;
        public string DomainName;
    }

    public class DomainList
    {
        public Domain[] Domains;
    }

    public class RecordList
    {
        public RecordInfo[] Records;
    }

    public class DNSPod
    {
        public enum DomainListType { mine }

        private readonly string _dataFile;

        /// <summary>
        /// dataFile: the account's XML data; a relative path is taken from the program's folder.
        /// </summary>
        public DNSPod(string dataFile)
        {
            _dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dataFile);
        }

        private XDocument Load()
        {
            return XDocument.Load(_dataFile);
        }

        /// <summary>
        /// The stand-in holds one account, so every list type gives its domains.
        /// </summary>
        public DomainList GetDomains(DomainListType type)
        {
            return new DomainList
            {
                Domains = Load().Root.Elements("Domain").Select(d => new Domain
                {
                    ID = (int)d.Attribute("ID"),
                    DomainName = (string)d.Attribute("Name")
                }).ToArray()
            };
        }

        public RecordList GetRecords(int domainID)
        {
            XElement domain = FindDomain(Load(), domainID);
            IEnumerable<XElement> records = domain == null ? new XElement[0] : domain.Elements("Record");
            return new RecordList { Records = records.Select(ToRecord).ToArray() };
        }

        /// <summary>
        /// Replaces the record of the same ID in the domain with the given values; false when the
        /// domain has no such record.
        /// </summary>
        public bool ModifyRecord(int domainID, RecordInfo record)
        {
            XDocument doc = Load();
            XElement element = FindRecord(doc, domainID, record.ID);
            if (element == null) return false;
            element.ReplaceWith(ToElement(record));
            doc.Save(_dataFile);
            return true;
        }

        public bool RemoveRecord(int domainID, int recordID)
        {
            XDocument doc = Load();
            XElement element = FindRecord(doc, domainID, recordID);
            if (element == null) return false;
            element.Remove();
            doc.Save(_dataFile);
            return true;
        }

        private static XElement FindDomain(XDocument doc, int domainID)
        {
            return doc.Root.Elements("Domain").FirstOrDefault(d => (int)d.Attribute("ID") == domainID);
        }

        private static XElement FindRecord(XDocument doc, int domainID, int recordID)
        {
            XElement domain = FindDomain(doc, domainID);
            return domain == null ? null : domain.Elements("Record").FirstOrDefault(r => (int)r.Attribute("ID") == recordID);
        }

        private static RecordInfo ToRecord(XElement r)
        {
            return new RecordInfo
            {
                ID = (int)r.Attribute("ID"),
                Subname = (string)r.Attribute("Subname"),
                Type = (RecordType)Enum.Parse(typeof(RecordType), (string)r.Attribute("Type")),
                Isp = (string)r.Attribute("Isp"),
                Value = (string)r.Attribute("Value"),
                TTL = (int)r.Attribute("TTL"),
                MXLevel = (int)r.Attribute("MXLevel"),
                Enable = (bool)r.Attribute("Enable")
            };
        }

        private static XElement ToElement(RecordInfo r)
        {
            return new XElement("Record",
                new XAttribute("ID", r.ID),
                new XAttribute("Subname", r.Subname),
                new XAttribute("Type", r.Type),
                new XAttribute("Isp", r.Isp),
                new XAttribute("Value", r.Value),
                new XAttribute("TTL", r.TTL),
                new XAttribute("MXLevel", r.MXLevel),
                new XAttribute("Enable", r.Enable));
        }
    }
}
