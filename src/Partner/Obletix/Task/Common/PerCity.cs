/*
 * Protobuf city entry whose key is the lowercased pinyin and whose text is the display name.
 */
using ProtoBuf;
using HouseCommon;

namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class PerCity
    {
        [ProtoMember(1)]
        public string Key;

        [ProtoMember(2)]
        public string Text;


        public PerCity() { }

        public PerCity(CityItem cityitem)
        {
            // Pingyin must not be null here, because ToLower is called on it.
            Key = cityitem.Pingyin.ToLower();
            Text = cityitem.Text;
        }
    }
}
