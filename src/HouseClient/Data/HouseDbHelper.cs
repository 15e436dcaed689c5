using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using HouseClientActions;
using Partner.Common;

namespace HouseClient
{
    /// <summary>
    /// 本地房源库：房源（整条房源以 protobuf 存在 Data 列，列表和搜索用的字段另存成列）、
    /// 回收站（删除只打 IsDelete 标记，还原去掉标记，彻底删除连同图片目录一起删）、
    /// 发布记录和跟进记录。保存时房源的图片复制到 DBKey.Default.ImagePath\DbId 下，图片 Id 从 1 起编号。
    /// </summary>
    public class HouseDbHelper
    {
        private const string HouseColumns = "[UserId], [DataType], [SubType], [Title], [Content], [AreaName], [CommName], [Wymc], [Address], [Price], [BuildArea], [UseArea], [RoomCount], [OfficeCount], [ToiletCount], [BalconyCount], [CookromCount], [ProFloor], [FloorNum], [HouseAge], [HouseOri], [FitmentType], [UserDefineCode], [CreateTime], [UpdateTime], [Data]";
        private const string HouseValues = "@UserId, @DataType, @SubType, @Title, @Content, @AreaName, @CommName, @Wymc, @Address, @Price, @BuildArea, @UseArea, @RoomCount, @OfficeCount, @ToiletCount, @BalconyCount, @CookromCount, @ProFloor, @FloorNum, @HouseAge, @HouseOri, @FitmentType, @UserDefineCode, @CreateTime, @UpdateTime, @Data";

        #region 房源

        /// <summary>
        /// 新房源（DbId 为 0）插入并取得 DbId，已有的按 DbId 更新（本地没有时按此 DbId 插入，如云端取回的房源）；图片复制到房源的图片目录。返回 DbId。
        /// </summary>
        public static int SaveHouseData(HouseData data)
        {
            DateTime now = DateTime.Now;
            data.UpdateTime = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
            return SaveCache(data);
        }

        /// <summary>
        /// 存入本地库而不改更新时间（云端取回的房源的本地副本，用更新时间判断是否过期）。
        /// </summary>
        internal static int SaveCache(HouseData data)
        {
            if (data.CreateTime == DateTime.MinValue)
            {
                data.CreateTime = data.UpdateTime == DateTime.MinValue ? DateTime.Now : data.UpdateTime;
            }
            if (HouseGlobal.CurrentUser != null)
            {
                data.UserId = HouseGlobal.CurrentUser.UserId;
            }
            if (data.DbId <= 0)
            {
                object id = DbHelper.ExecuteScalar("insert into [HouseTable] (" + HouseColumns + ") values (" + HouseValues + "); select last_insert_rowid();", HouseParameters(data));
                data.DbId = Convert.ToInt32(id);
            }
            if (data.UintInfo != null)
            {
                data.UintInfo.HouseId = data.DbId;
            }
            SaveImages(data);
            List<SQLiteParameter> ps = new List<SQLiteParameter>(HouseParameters(data));
            ps.Add(new SQLiteParameter("@Id", data.DbId));
            DbHelper.ExecuteNonQuery("insert or replace into [HouseTable] ([Id], " + HouseColumns + ") values (@Id, " + HouseValues + ")", ps.ToArray());
            return data.DbId;
        }

        public static HouseData GetHouseData(int id)
        {
            List<HouseData> list = ReadHouses(DbHelper.ExecuteQueryDataSet("select [Id], [Data] from [HouseTable] where [Id] = @Id", new SQLiteParameter("@Id", id)));
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 不在回收站中的房源，新的在前；key 不为空时只要标题、小区、商圈、区域、地址或自编号中含有 key 的。
        /// </summary>
        public static List<HouseData> GetHouseList(HouseDataType dataType, string key)
        {
            key = key == null ? string.Empty : key.Trim();
            return ReadHouses(DbHelper.ExecuteQueryDataSet("select [Id], [Data] from [HouseTable] where [IsDelete] = 0 and [DataType] = @DataType"
                + " and (@Key = '' or [Title] like @Like or [AreaName] like @Like or [CommName] like @Like or [Wymc] like @Like or [Address] like @Like or [UserDefineCode] like @Like) order by [Id] desc",
                new SQLiteParameter("@DataType", (int)dataType), new SQLiteParameter("@Key", key), new SQLiteParameter("@Like", "%" + key + "%")));
        }

        /// <summary>
        /// 删除：放入回收站。
        /// </summary>
        public static void Delete(int id)
        {
            DbHelper.ExecuteNonQuery("update [HouseTable] set [IsDelete] = 1, [DeleteTime] = @Time where [Id] = @Id", new SQLiteParameter("@Time", DateTime.Now), new SQLiteParameter("@Id", id));
        }

        /// <summary>
        /// 回收站中的房源，最后删除的在前。
        /// </summary>
        public static List<HouseData> GetDeleteList()
        {
            return ReadHouses(DbHelper.ExecuteQueryDataSet("select [Id], [Data] from [HouseTable] where [IsDelete] = 1 order by [DeleteTime] desc"));
        }

        /// <summary>
        /// 从回收站还原。
        /// </summary>
        public static void Restore(int id)
        {
            DbHelper.ExecuteNonQuery("update [HouseTable] set [IsDelete] = 0, [DeleteTime] = null where [Id] = @Id", new SQLiteParameter("@Id", id));
        }

        /// <summary>
        /// 彻底删除：房源、它的发布和跟进记录，以及图片目录。
        /// </summary>
        public static void Remove(int id)
        {
            SQLiteParameter p = new SQLiteParameter("@Id", id);
            DbHelper.ExecuteNonQuery("delete from [HouseTable] where [Id] = @Id; delete from [HousePostTable] where [HouseId] = @Id; delete from [HouseFollowUpTable] where [HouseId] = @Id", p);
            string folder = Path.Combine(DBKey.Default.ImagePath, id.ToString());
            if (Directory.Exists(folder))
            {
                try
                {
                    Directory.Delete(folder, true);
                }
                catch (Exception ex)
                {
                    LogManager.Error("HouseDbHelper.Remove", ex);
                }
            }
        }

        /// <summary>
        /// 录过的小区名，供录入时自动完成。
        /// </summary>
        public static List<string> GetAreaNameList()
        {
            List<string> list = new List<string>();
            foreach (DataRow row in DbHelper.ExecuteQueryDataSet("select distinct [AreaName] from [HouseTable] where [AreaName] <> '' order by [AreaName]").Tables[0].Rows)
            {
                list.Add(row[0].ToString());
            }
            return list;
        }

        /// <summary>
        /// 最近录入的同名小区的区域、商圈、地址和年代；没有时都为空。
        /// </summary>
        public static Dictionary<string, string> GetHouseWymcInfo(string areaName)
        {
            Dictionary<string, string> info = new Dictionary<string, string>();
            info["Wymc"] = string.Empty;
            info["CommName"] = string.Empty;
            info["Address"] = string.Empty;
            DataTable table = DbHelper.ExecuteQueryDataSet("select [Wymc], [CommName], [Address], [HouseAge] from [HouseTable] where [AreaName] = @AreaName order by [Id] desc limit 1", new SQLiteParameter("@AreaName", areaName)).Tables[0];
            if (table.Rows.Count > 0)
            {
                DataRow row = table.Rows[0];
                info["Wymc"] = row["Wymc"].ToString();
                info["CommName"] = row["CommName"].ToString();
                info["Address"] = row["Address"].ToString();
                info["HouseAge"] = row["HouseAge"].ToString();
            }
            return info;
        }

        private static SQLiteParameter[] HouseParameters(HouseData data)
        {
            HouseType type = data.HouseType ?? new HouseType();
            HouseFloor floor = data.HouseFloor ?? new HouseFloor();
            return new SQLiteParameter[] {
                new SQLiteParameter("@UserId", data.UserId), new SQLiteParameter("@DataType", (int)data.DataType), new SQLiteParameter("@SubType", (int)data.SubType),
                new SQLiteParameter("@Title", data.Title ?? string.Empty), new SQLiteParameter("@Content", data.Content ?? string.Empty),
                new SQLiteParameter("@AreaName", data.AreaName ?? string.Empty), new SQLiteParameter("@CommName", data.CommName ?? string.Empty),
                new SQLiteParameter("@Wymc", data.Wymc ?? string.Empty), new SQLiteParameter("@Address", data.Address ?? string.Empty),
                new SQLiteParameter("@Price", data.Price), new SQLiteParameter("@BuildArea", data.BuildArea), new SQLiteParameter("@UseArea", data.UseArea),
                new SQLiteParameter("@RoomCount", type.RoomCount), new SQLiteParameter("@OfficeCount", type.OfficeCount), new SQLiteParameter("@ToiletCount", type.ToiletCount),
                new SQLiteParameter("@BalconyCount", type.BalconyCount), new SQLiteParameter("@CookromCount", type.CookroomCount),
                new SQLiteParameter("@ProFloor", floor.ProFloor), new SQLiteParameter("@FloorNum", floor.FloorNum), new SQLiteParameter("@HouseAge", data.HouseAge),
                new SQLiteParameter("@HouseOri", data.HouseOri ?? string.Empty), new SQLiteParameter("@FitmentType", data.FitmentType ?? string.Empty),
                new SQLiteParameter("@UserDefineCode", data.UserDefineCode ?? string.Empty),
                new SQLiteParameter("@CreateTime", data.CreateTime), new SQLiteParameter("@UpdateTime", data.UpdateTime),
                new SQLiteParameter("@Data", ProtoBufSerializer.ToByteArray(data)) };
        }

        private static List<HouseData> ReadHouses(DataSet ds)
        {
            List<HouseData> list = new List<HouseData>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                HouseData data = ProtoBufSerializer.FromByteArray<HouseData>((byte[])row["Data"]);
                data.DbId = Convert.ToInt32(row["Id"]);
                list.Add(data);
            }
            return list;
        }

        /// <summary>
        /// 不在房源图片目录中的图片复制进去（文件名为图片 Id），没有 Id 的图片编上号。
        /// </summary>
        private static void SaveImages(HouseData data)
        {
            string folder = Path.Combine(DBKey.Default.ImagePath, data.DbId.ToString());
            List<HouseImage> images = data.AllImages;
            int maxId = 0;
            foreach (HouseImage img in images)
            {
                maxId = Math.Max(maxId, img.Id);
            }
            foreach (HouseImage img in images)
            {
                if (img.Id <= 0)
                {
                    img.Id = ++maxId;
                }
                if (string.IsNullOrEmpty(img.LocalImage) || !File.Exists(img.LocalImage)
                    || string.Equals(Path.GetDirectoryName(Path.GetFullPath(img.LocalImage)), Path.GetFullPath(folder), StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                Directory.CreateDirectory(folder);
                string file = Path.Combine(folder, img.Id.ToString() + ".jpg");
                File.Copy(img.LocalImage, file, true);
                img.LocalImage = file;
            }
        }
        #endregion

        #region 发布记录

        /// <summary>
        /// 这条房源是否已用这个账号成功发到这个网站；已发布的标题与 title 相同时 isSameTitle 置为 true（不复位）。
        /// </summary>
        public static bool CheckIsPost(int houseId, int siteId, string title, string accountName, ref bool isSameTitle)
        {
            DataTable table = DbHelper.ExecuteQueryDataSet("select [Title] from [HousePostTable] where [HouseId] = @HouseId and [SiteId] = @SiteId and [AccountName] = @AccountName and [SuccType] = 1",
                new SQLiteParameter("@HouseId", houseId), new SQLiteParameter("@SiteId", siteId), new SQLiteParameter("@AccountName", accountName ?? string.Empty)).Tables[0];
            foreach (DataRow row in table.Rows)
            {
                if (row[0].ToString() == title)
                {
                    isSameTitle = true;
                }
            }
            return table.Rows.Count > 0;
        }
        #endregion

        #region 跟进

        public static void SaveHouseFollowUp(HouseFollowUp followUp)
        {
            if (followUp.Time == DateTime.MinValue)
            {
                followUp.Time = DateTime.Now;
            }
            object id = DbHelper.ExecuteScalar("insert into [HouseFollowUpTable] ([HouseId], [UserId], [Type], [Content], [Time]) values (@HouseId, @UserId, @Type, @Content, @Time); select last_insert_rowid();",
                new SQLiteParameter("@HouseId", followUp.HouseId), new SQLiteParameter("@UserId", followUp.UserId), new SQLiteParameter("@Type", followUp.Type ?? string.Empty),
                new SQLiteParameter("@Content", followUp.Content ?? string.Empty), new SQLiteParameter("@Time", followUp.Time));
            followUp.Id = Convert.ToInt32(id);
        }

        /// <summary>
        /// 一条房源的跟进记录，新的在前。
        /// </summary>
        public static HouseFollowUpSearchResult GetHouseFollowUpList(HouseFollowUpSearchArgs args)
        {
            HouseFollowUpSearchResult result = new HouseFollowUpSearchResult();
            result.List = new List<HouseFollowUp>();
            foreach (DataRow row in DbHelper.ExecuteQueryDataSet("select * from [HouseFollowUpTable] where [HouseId] = @HouseId order by [Time] desc, [Id] desc", new SQLiteParameter("@HouseId", args.HouseId)).Tables[0].Rows)
            {
                HouseFollowUp f = new HouseFollowUp();
                f.Id = Convert.ToInt32(row["Id"]);
                f.HouseId = Convert.ToInt32(row["HouseId"]);
                f.UserId = Convert.ToInt32(row["UserId"]);
                f.Type = row["Type"].ToString();
                f.Content = row["Content"].ToString();
                f.Time = Convert.ToDateTime(row["Time"]);
                result.List.Add(f);
            }
            result.Code = 200;
            return result;
        }
        #endregion
    }
}
