using System.Text.RegularExpressions;
using ProtoBuf;

namespace HouseClient
{
    /// <summary>
    /// 楼层：所在层（ProFloor）与总层数（FloorNum）。
    /// </summary>
    [ProtoContract]
    public class HouseFloor
    {
        [ProtoMember(1)]
        public int ProFloor;
        [ProtoMember(2)]
        public int FloorNum;

        /// <summary>
        /// 解析楼层文字："3/18层"、"6/6"、"第3层(共18层)"、"3层/共18层" 为所在层与总层数；
        /// "共18层" 只有总层数；只有一个数字时为所在层。地下层 "-1" 保留负号。
        /// </summary>
        public static HouseFloor Create1(string text)
        {
            HouseFloor floor = new HouseFloor();
            if (string.IsNullOrEmpty(text))
            {
                return floor;
            }
            Match total = Regex.Match(text, @"共\s*(-?\d+)");
            if (total.Success)
            {
                floor.FloorNum = int.Parse(total.Groups[1].Value);
                text = text.Remove(total.Index, total.Length);
            }
            MatchCollection numbers = Regex.Matches(text, @"-?\d+");
            if (numbers.Count > 0)
            {
                floor.ProFloor = int.Parse(numbers[0].Value);
                if (!total.Success && numbers.Count > 1)
                {
                    floor.FloorNum = int.Parse(numbers[1].Value);
                }
            }
            return floor;
        }

        public override string ToString()
        {
            return string.Format("{0}/{1}", ProFloor, FloorNum);
        }
    }
}
