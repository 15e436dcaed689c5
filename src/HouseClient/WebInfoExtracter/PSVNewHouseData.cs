using System;
using System.IO;
using HouseCommon;
using Partner.Obletix.Task.Common;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 个人房源的新数据提醒：服务器上各类（出租、出售、求租、求购）最新一条的编号与用户已看过的编号比较，
    /// 有更新的就通知界面。已看过的编号存于用户目录的 psvnewhouse.txt。
    /// </summary>
    public static class PSVNewHouseData
    {
        /// <summary>有新数据时调用：出租、出售、求租、求购是否有更新</summary>
        public static Action<bool, bool, bool, bool> PSVNewHouseDataPageAlertHandler;

        private static readonly object _lock = new object();
        private static NewestIdBySpiderType _viewed = new NewestIdBySpiderType();
        private static NewestIdBySpiderType _server = new NewestIdBySpiderType();

        private static string ViewedFile
        {
            get { return Path.Combine(CityManager.UserPath, "psvnewhouse.txt"); }
        }

        /// <summary>
        /// 读取用户已看过的编号。
        /// </summary>
        public static void Init()
        {
            lock (_lock)
            {
                _viewed = new NewestIdBySpiderType();
                if (File.Exists(ViewedFile))
                {
                    string[] ids = File.ReadAllText(ViewedFile).Split(',');
                    if (ids.Length == 4)
                    {
                        int.TryParse(ids[0], out _viewed.RentNewestId);
                        int.TryParse(ids[1], out _viewed.SellNewestId);
                        int.TryParse(ids[2], out _viewed.ToHireNewestId);
                        int.TryParse(ids[3], out _viewed.ToBuyNewestId);
                    }
                }
                _server = Copy(_viewed);
            }
        }

        /// <summary>
        /// 用户已看过的各类最新编号（发给服务器比较）。
        /// </summary>
        public static NewestIdBySpiderType GetCurrentSpiderTypeNewestHouse()
        {
            lock (_lock)
            {
                return Copy(_viewed);
            }
        }

        /// <summary>
        /// 服务器返回各类最新编号；有比已看过的新的，通知界面。
        /// </summary>
        public static void Change(NewestIdBySpiderType server)
        {
            bool isRentChange, isSellChange, isToHireChange, isToBuyChange;
            lock (_lock)
            {
                _server = Copy(server);
            }
            GetChange(out isRentChange, out isSellChange, out isToHireChange, out isToBuyChange);
            Action<bool, bool, bool, bool> handler = PSVNewHouseDataPageAlertHandler;
            if (handler != null && (isRentChange || isSellChange || isToHireChange || isToBuyChange))
            {
                handler(isRentChange, isSellChange, isToHireChange, isToBuyChange);
            }
        }

        /// <summary>
        /// 各类是否有用户没看过的新数据。
        /// </summary>
        public static void GetChange(out bool isRentChange, out bool isSellChange, out bool isToHireChange, out bool isToBuyChange)
        {
            lock (_lock)
            {
                isRentChange = _server.RentNewestId > _viewed.RentNewestId;
                isSellChange = _server.SellNewestId > _viewed.SellNewestId;
                isToHireChange = _server.ToHireNewestId > _viewed.ToHireNewestId;
                isToBuyChange = _server.ToBuyNewestId > _viewed.ToBuyNewestId;
            }
        }

        /// <summary>
        /// 用户看过了这一类的列表：记下服务器的最新编号。
        /// </summary>
        public static void Viewed(SpiderType spiderType)
        {
            lock (_lock)
            {
                switch (spiderType)
                {
                    case SpiderType.Rent:
                        _viewed.RentNewestId = _server.RentNewestId;
                        break;
                    case SpiderType.Sell:
                        _viewed.SellNewestId = _server.SellNewestId;
                        break;
                    case SpiderType.WantedRent:
                        _viewed.ToHireNewestId = _server.ToHireNewestId;
                        break;
                    case SpiderType.WantedBuy:
                        _viewed.ToBuyNewestId = _server.ToBuyNewestId;
                        break;
                }
                File.WriteAllText(ViewedFile, string.Format("{0},{1},{2},{3}", _viewed.RentNewestId, _viewed.SellNewestId, _viewed.ToHireNewestId, _viewed.ToBuyNewestId));
            }
        }

        private static NewestIdBySpiderType Copy(NewestIdBySpiderType source)
        {
            NewestIdBySpiderType copy = new NewestIdBySpiderType();
            copy.RentNewestId = source.RentNewestId;
            copy.SellNewestId = source.SellNewestId;
            copy.ToHireNewestId = source.ToHireNewestId;
            copy.ToBuyNewestId = source.ToBuyNewestId;
            return copy;
        }
    }
}
