using System;
using System.Collections.Generic;
using HouseClientActions;
using HouseClientHelper;

namespace HouseClient.DravoRa
{
    /// <summary>
    /// 云端（网络）保存方式：房源、跟进记录经程序服务器的 Handler/CloudHandler.ashx 存取，
    /// 取回的房源同时存进本地库作缓存。请求失败时 IsSaveError 为 true。
    /// </summary>
    public class CouldHelper
    {
        private static bool _isSaveError;

        /// <summary>
        /// 最近一次云端请求是否因网络失败。
        /// </summary>
        public static bool IsSaveError
        {
            get { return _isSaveError; }
        }

        /// <summary>
        /// 给程序服务器的网址带上当前用户的凭据（c=）和 ischeck=1。
        /// </summary>
        public static string GetRequestUrl(string url)
        {
            return url + (url.Contains("?") ? "&" : "?") + "c=" + Credential.Encode() + "&ischeck=1";
        }

        private static TResp Post<TReq, TResp>(string op, TReq req)
        {
            try
            {
                TResp resp = ProtobufHttpHelperProxy.Post<TReq, TResp>(GetRequestUrl(StringResource.ServerHost + "Handler/CloudHandler.ashx?o=" + op), req);
                _isSaveError = false;
                return resp;
            }
            catch (Exception ex)
            {
                _isSaveError = true;
                LogManager.Error("CouldHelper." + op, ex);
                return default(TResp);
            }
        }

        /// <summary>
        /// 从云端取房源，存入本地缓存后交给 callback；取不到时 callback 得 null。
        /// </summary>
        public static void GetHouseData(int id, System.Action<HouseData> callback)
        {
            HouseIdList req = new HouseIdList();
            req.Ids.Add(id);
            HouseData data = Post<HouseIdList, HouseData>("gethouse", req);
            if (data != null)
            {
                data.DbId = id;
                HouseDbHelper.SaveCache(data);
            }
            callback(data);
        }

        /// <summary>
        /// 保存到云端：成功时 callback(true, HouseSaveResponse)，失败时 callback(false, 错误信息)。
        /// </summary>
        public static void SaveHouseData(HouseData data, System.Action<bool, object> callback)
        {
            DateTime now = DateTime.Now;
            data.UpdateTime = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
            HouseSaveResponse resp = Post<HouseData, HouseSaveResponse>("savehouse", data);
            if (resp == null)
            {
                callback(false, _isSaveError ? null : "保存失败");
                return;
            }
            if (resp.Id > 0)
            {
                data.DbId = resp.Id;
                HouseDbHelper.SaveCache(data);
            }
            callback(true, resp);
        }

        /// <summary>
        /// 逐条取回云端房源，完成后交给 callback（取不到的不在其中）。
        /// </summary>
        public static void DownloadList(List<HouseData> list, System.Action<List<HouseData>> callback)
        {
            List<HouseData> result = new List<HouseData>(list.Count);
            foreach (HouseData item in list)
            {
                GetHouseData(item.DbId, delegate(HouseData d)
                {
                    if (d != null)
                    {
                        result.Add(d);
                    }
                });
            }
            callback(result);
        }

        /// <summary>
        /// 把别人共享的房源复制到自己名下，返回复制后的房源（失败为 null）。
        /// </summary>
        public static HouseData DownloadHouseDataToMe(int houseId, int userId, string downIp)
        {
            HouseIdList req = new HouseIdList();
            req.Ids.Add(houseId);
            req.UserId = userId;
            req.DownIp = downIp;
            HouseData data = Post<HouseIdList, HouseData>("downtome", req);
            if (data != null)
            {
                HouseDbHelper.SaveCache(data);
            }
            return data;
        }

        public static void AddWeStore(List<int> ids)
        {
            HouseIdList req = new HouseIdList();
            req.Ids.AddRange(ids);
            Post<HouseIdList, HouseSaveResponse>("addwestore", req);
        }

        public static void RemoveWeStore(List<int> ids)
        {
            HouseIdList req = new HouseIdList();
            req.Ids.AddRange(ids);
            Post<HouseIdList, HouseSaveResponse>("removewestore", req);
        }

        public static HouseFollowUpAddResult SaveHouseFollowUp(HouseFollowUpAddArgs args)
        {
            return Post<HouseFollowUpAddArgs, HouseFollowUpAddResult>("savefollowup", args) ?? new HouseFollowUpAddResult();
        }

        public static HouseFollowUpSearchResult GetHouseFollowUpList(HouseFollowUpSearchArgs args)
        {
            return Post<HouseFollowUpSearchArgs, HouseFollowUpSearchResult>("getfollowup", args) ?? new HouseFollowUpSearchResult();
        }

        /// <summary>
        /// 退出时清除上次请求的状态。
        /// </summary>
        public static void Clear()
        {
            _isSaveError = false;
        }
    }
}
