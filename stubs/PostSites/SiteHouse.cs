// A listing stored by the site stand-in: who posted it, its fields as posted, its pictures and when
// it was posted or last refreshed.
using System;
using System.Collections.Generic;

namespace PostSites
{
    public class SiteHouse
    {
        public int Id;
        public string Owner;
        public bool IsRent;
        public string Title;
        public string Description;
        public Dictionary<string, string> Fields = new Dictionary<string, string>();
        public List<string> Images = new List<string>();
        public DateTime PostTime;
        public DateTime RefreshTime;
        public int RefreshCount;
    }
}
