// A visitor of the site stand-in (cookie SID): the captcha last shown and the logged-in account.
namespace PostSites
{
    public class Session
    {
        public Session(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }

        public string Captcha { get; set; }

        /// <summary>The logged-in account, or null.</summary>
        public string UserName { get; set; }
    }
}
