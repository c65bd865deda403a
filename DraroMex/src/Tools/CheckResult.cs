namespace DraroMex.Tools
{
    /// <summary>
    /// What the domain check server says of a domain, as DNSCheckAndQueryForm shows it.
    /// </summary>
    public class CheckResult
    {
        public string domain;
        public string registrar;
        public string registerdate;
        public string enddate;
        public string lastupdate;
        public string[] state;
        public string[] nameserver;
        public string domainexpiredays;
        public string domainupdatedays;
        public string checkmessage;
    }
}
