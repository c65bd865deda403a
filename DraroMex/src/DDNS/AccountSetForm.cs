using DraroMex.Common;
using DraroMex.DNSPodServ;
using Silmoon.Net;

namespace DraroMex.DDNS
{
    /// <summary>
    /// The account dialog for the service of the older protocol: the account goes over the given
    /// link.
    /// </summary>
    public class AccountSetForm : DNSPodServConfigForm
    {
        private SmTcp _tcp;

        public AccountSetForm(GBC g, SmTcp tcp)
        {
            _tcp = tcp;
            this.Text = "登陆帐户";
        }

        protected override void SendAccount(string login, string password)
        {
            _tcp.SendString("set`account`" + login + "`" + password);
        }
    }
}
