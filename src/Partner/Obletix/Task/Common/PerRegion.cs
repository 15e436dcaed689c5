/*
 * Protobuf region built from three levels: province, city and district-level area.
 */
using ProtoBuf;
using HouseCommon;

namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class PerRegion
    {
        /// <summary>
        /// 省，直辖市，如：黑龙江省，直辖市
        /// </summary>
        [ProtoMember(1)]
        public PerProvince Province;

        /// <summary>
        /// 城市，如：哈尔滨
        /// </summary>
        [ProtoMember(2)]
        public PerCity City;

        /// <summary>
        /// 文一明城行政区，如：南岗，中国城
        /// </summary>
        [ProtoMember(3)]
        public PerWymc Wymc;

        /// <summary>
        /// Province is not created here, so it must be assigned before ToString or routing is used,
        /// because both dereference it.
        /// </summary>
        public PerRegion()
        {
            City = new PerCity();
            Wymc = new PerWymc();
        }

        public override string ToString()
        {
            // For example, the parts 黑龙江省, 哈尔滨 and 南岗 give "黑龙江省_哈尔滨_南岗". A null Wymc leaves the
            // last part empty, giving a trailing underscore.
            return string.Format("{0}_{1}_{2}", Province.Text, City.Text, Wymc == null ? "" : Wymc.Text);
        }
    }
}
