namespace DraroMex.Tools
{
    /// <summary>
    /// What the domain check server says of a domain, as DNSCheckAndQueryForm shows it.
    /// </summary>
    public class CheckResult
    {
        public string domain;
        public string registion;
        public string registerdate;
        public string enddate;
        public string lostupdate;
        public string[] state;
        public string[] nameserver;
        public string domainlosedays;
        public string domainupdatedays;
        public string checkmessage;
    }
}
