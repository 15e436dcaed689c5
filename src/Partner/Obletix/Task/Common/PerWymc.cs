/*
 * Protobuf area entry with a lowercased pinyin key and a display text. The key can come from a
 * CityItem or be derived from the area name itself.
 */
using ProtoBuf;
using HouseCommon;

namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class PerWymc
    {
        [ProtoMember(1)]
        public string Key;

        [ProtoMember(2)]
        public string Text;

        public PerWymc() { }

        public PerWymc(CityItem cityitem)
        {
            Key = cityitem.Pingyin.ToLower();
            Text = cityitem.Text;
        }

        public PerWymc(string wymc)
        {
            string fullPinYin = null;
            // GetPinYin returns the first-letter spelling, and that becomes the key. The full
            // pinyin it sets through the out parameter is not used.
            string firstSpell = CityManager.Instance.GetPinYin(wymc, out fullPinYin);
            Key = firstSpell.ToLower();
            Text = wymc;
        }

    }
}
