using System.IO;
using HouseCommon;

namespace HouseClient
{
    /// <summary>
    /// 当前用户的房源库文件和房源图片目录（每条房源一个以 DbId 命名的子目录）。
    /// </summary>
    public class DBKey
    {
        public static readonly DBKey Default = new DBKey();

        public string DbPath
        {
            get { return Path.Combine(CityManager.UserPath, "nethousedb.s3db"); }
        }

        public string ImagePath
        {
            get { return Path.Combine(CityManager.UserPath, "HouseImages"); }
        }
    }
}
