// An account of the site stand-in's settings (PostSites.config): name, password, and for yes515
// whether it is a broker's account (Broker="false" marks a private member's account).
namespace PostSites
{
    public class Account
    {
        public string UserName;
        public string Password;
        public bool IsBroker;
    }
}
