// Stand-in servers for the client's network jobs, on 127.0.0.1 only: the DNSPodServ service
// (45782), the event server (45786) and the domain check server (19561). They answer from the
// data files beside this program and run until the process is ended.
using System;
using System.IO;
using System.Threading;

namespace DNSPodStandIns
{
    static class Program
    {
        static void Main()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            new DNSPodService(Path.Combine(folder, "dnspod-data.xml"), Path.Combine(folder, "dynamic-items.xml")).Start();
            new EventServer(Path.Combine(folder, "dnspod-data.xml")).Start();
            new CheckServer(Path.Combine(folder, "registrations.xml")).Start();
            Console.WriteLine("Stand-in servers on 127.0.0.1: 45782 (DNSPodServ), 45786 (events), 19561 (domain check).");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
