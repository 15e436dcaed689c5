/*
 * Holds the client version as a long; XmlIgnore keeps XmlSerializer from reading or writing it.
 */
using System.Xml.Serialization;

namespace HouseClient.Updater
{
    public class SystemSetting
    {
        private long _ClientVersion;
        [XmlIgnore]
        public long ClientVersion
        {
            get
            {
                return _ClientVersion;
            }
            set
            {
                _ClientVersion = value;
            }

        }

    }
}
