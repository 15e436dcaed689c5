/*
 * Protobuf province entry. The key is taken from the pinyin when the pinyin already contains an
 * underscore; otherwise the code looks the province up by its text.
 */
using ProtoBuf;
using HouseCommon;

namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class PerProvince
    {
        [ProtoMember(1)]
        public string Key;

        [ProtoMember(2)]
        public string Text;

        public PerProvince() { }

        public PerProvince(CityItem cityitem)
            : this(cityitem.Text, cityitem.Pingyin)
        {

        }

        public PerProvince(string text, string pinyin)
        {
            pinyin = pinyin.ToLower();
            // An underscore means the pinyin is already a usable key. Any other pinyin is replaced
            // by the Key that PerRegionIndex holds for the text, so a text missing from that index
            // leaves pp unusable.
            if (pinyin.Contains("_"))
            {
                Key = pinyin;
            }
            else
            {
                var pp = PerRegionIndex.GetProvinceByText(text);
                Key = pp.Key;
            }
            Text = text;
        }
    }
}
