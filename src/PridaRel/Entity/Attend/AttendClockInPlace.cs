using System.Globalization;

namespace PridaRel.Entity.Attend
{
    /// <summary>
    /// 考勤地点,文本形式为 "名称,经度,纬度"
    /// </summary>
    public class AttendClockInPlace
    {
        public string Name;
        public double Longitude;
        public double Latitude;

        public static AttendClockInPlace Create(string s)
        {
            string[] ss = s.Split(',');
            return new AttendClockInPlace()
            {
                Name = ss[0],
                Longitude = double.Parse(ss[1], CultureInfo.InvariantCulture),
                Latitude = double.Parse(ss[2], CultureInfo.InvariantCulture)
            };
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", this.Name, this.Longitude, this.Latitude);
        }
    }
}
