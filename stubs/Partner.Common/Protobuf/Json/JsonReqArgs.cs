// Stands for Partner.Common.Protobuf.Json.JsonReqArgs of the outside Partner library: the older (V2)
// request arguments, a table of named values.
using System.Collections;

namespace Partner.Common.Protobuf.Json
{
    public class JsonReqArgs : HashtableConvert
    {
        public Hashtable Hashtable
        {
            get { return HTable; }
        }
    }
}
