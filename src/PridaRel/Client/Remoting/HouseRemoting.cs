/*
 * Wraps the server's house operations as static calls that keep no state between them. Each method
 * builds an ErpReqArgsV3 with named entries and posts it through ErpRemotingPost.PostPool with the
 * caller's JoinCompanyInfo and an operation name string. It then turns the ErpRespArgsV3 into a
 * typed "Info" object, a result code, a bool, or the raw response. House_GetList is the only
 * method that decodes its reply from a base64 string of protobuf bytes. House_TryGetSimpleInfo is
 * the only one built on another method here, House_GetSimpleList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ErpRemotingPost = Evsaria.House.Erp.ErpService;
using Evsaria.House.Erp.Rented;
using PridaRel.Entity.House;

using Partner.Common;
using Evsaria.House.Erp.Common;

namespace PridaRel.Client.Remoting
{
    public class HouseRemoting
    {
        /// <summary>
        /// Wraps the CompanyHouseData in a House_Update_Req and sends it under "Info".
        /// House_UpdateImage and House_Drafts_Update build the identical request and differ only in
        /// the operation name.
        /// </summary>
        public static House_Update_Resp House_Update(JoinCompanyInfo joinCompanyInfo, CompanyHouseData data)
        {
            House_Update_Req req = new House_Update_Req();
            req.HouseData = data;

            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("Info", req);

            // Operation names differ in letter case between methods, such as "house_update" here
            // and "House_UpdateImage" below. Copy each string exactly rather than normalising its
            // case.
            ErpRespArgsV3 ret = ErpRemotingPost.PostPool(joinCompanyInfo, "house_update", args);
            // The reply's "Info" entry is returned as is. There is no result-code check and no
            // null substitution, unlike House_GetList.
            House_Update_Resp retInfo = ret.GetData<House_Update_Resp>("Info");

            return retInfo;
        }

        /// <summary>
        /// 更新房源的图片
        /// </summary>
        /// <param name="joinCompanyInfo"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static House_Update_Resp House_UpdateImage(JoinCompanyInfo joinCompanyInfo, CompanyHouseData data)
        {
            House_Update_Req req = new House_Update_Req();
            req.HouseData = data;

            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("Info", req);

            ErpRespArgsV3 ret = ErpRemotingPost.PostPool(joinCompanyInfo, "House_UpdateImage", args);
            House_Update_Resp retInfo = ret.GetData<House_Update_Resp>("Info");

            return retInfo;
        }

        /// <summary>
        /// 得到房源列表
        /// </summary>
        /// <param name="joinCompanyInfo"></param>
        /// <param name="req"></param>
        /// <returns></returns>
        public static House_GetList_Resp House_GetList(JoinCompanyInfo joinCompanyInfo, House_GetList_Req req)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("Info", req);
            // This is the only request here that sets "ProType". It is also the only reply below
            // that arrives as a base64 string and is decoded as protobuf.
            args.Set("ProType", "pb");

            ErpRespArgsV3 ret = ErpRemotingPost.PostPool(joinCompanyInfo, "House_GetList", args);
            ErpCodeEnum retCode = ret.GetResultCode();

            House_GetList_Resp retInfo = null;

            // A missing "Info" leaves retInfo null. A string that is present but not valid base64
            // makes Convert.FromBase64String throw FormatException, which is not caught here.
            string retInfoBase64 = ret.GetDataBaseType<string>("Info");
            if (retInfoBase64 != null)
            {
                byte[] Information = Convert.FromBase64String(retInfoBase64);
                retInfo = ProtoBufSerializer.FromByteArray<House_GetList_Resp>(Information);
            }

            // These two guards mean the caller always gets a non-null response with a non-null
            // DataList. For example, a reply without "Info" yields a new House_GetList_Resp with
            // DataCount 0, PageCount 0 and an empty list.
            if (retInfo == null)
            {
                retInfo = new House_GetList_Resp();
            }

            if (retInfo.DataList == null)
            {
                retInfo.DataList = new List<CompanyHouseData>();
            }

            return retInfo;
        }

        /// <summary>
        /// 得到单个房源信息
        /// </summary>
        /// <param name="houseId"></param>
        /// <returns></returns>
        public static CompanyHouseData House_Get(JoinCompanyInfo joinCompanyInfo, int houseId)
        {
            // Sends only the id under "HouseId" and returns the "Info" entry typed as
            // CompanyHouseData, without consulting the result code.
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("HouseId", houseId);

            ErpRespArgsV3 ret = ErpRemotingPost.PostPool(joinCompanyInfo, "House_Get", args);
            ErpCodeEnum retCode = ret.GetResultCode();
            CompanyHouseData retInfo = ret.GetData<CompanyHouseData>("Info");

            return retInfo;
        }

        /// <summary>
        /// 关注房源
        /// </summary>
        /// <param name="IsAttention"></param>
        /// <param name="houseIdList"></param>
        /// <returns></returns>
        public static ErpCodeEnum House_Attention(JoinCompanyInfo joinCompanyInfo, bool IsAttention, List<int> houseIdList)
        {
            // One operation both sets and clears attention, chosen by IsAttention, for all ids in
            // houseIdList at once. Only the result code comes back.
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("IsAttention", IsAttention);
            args.Set("List", houseIdList);

            ErpRespArgsV3 ret = ErpRemotingPost.PostPool(joinCompanyInfo, "House_Attention", args);
            ErpCodeEnum retCode = ret.GetResultCode();

            return retCode;
        }      

        /// <summary>
        /// 逻辑删除
        /// </summary>
        /// <param name="ownerUserId"></param>
        /// <param name="houseIdList"></param>
        /// <returns></returns>
        public static ErpCodeEnum House_Delete_Logic(JoinCompanyInfo joinCompanyInfo, int ownerUserId, List<int> houseIdList)
        {
            // House_Delete_Logic and House_Delete_Physical send identical arguments, OwnerUserId
            // and the id list. They are told apart only by operation name, so swapping the two
            // strings would swap their effect.
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("OwnerUserId", ownerUserId);
            args.Set("List", houseIdList);

            ErpRespArgsV3 ret = ErpRemotingPost.PostPool(joinCompanyInfo, "House_Delete_Logic", args);
            ErpCodeEnum retCode = ret.GetResultCode();

            return retCode;
        }

        /// <summary>
        /// 物理删除
        /// </summary>
        /// <param name="ownerUserId"></param>
        /// <param name="houseIdList"></param>
        /// <returns></returns>
        public static ErpCodeEnum House_Delete_Physical(JoinCompanyInfo joinCompanyInfo, int ownerUserId, List<int> houseIdList)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("OwnerUserId", ownerUserId);
            args.Set("List", houseIdList);

            ErpRespArgsV3 ret = ErpRemotingPost.PostPool(joinCompanyInfo, "House_Delete_Physical", args);
            ErpCodeEnum retCode = ret.GetResultCode();

            return retCode;
        }

        /// <summary>
        /// 还原
        /// </summary>
        /// <param name="houseId"></param>
        /// <returns></returns>
        public static ErpRespArgsV3 House_Delete_Restore(JoinCompanyInfo joinCompanyInfo, int houseId)
        {
            // Unlike the other single-action methods, this returns the whole response, so the
            // caller checks the result code and any data itself.
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("HouseId", houseId);

            ErpRespArgsV3 ret = ErpRemotingPost.PostPool(joinCompanyInfo, "House_Delete_Restore", args);
            
            return ret;
        }


        /// <summary>
        /// 设置级别
        /// </summary>
        /// <param name="houseLevel"></param>
        /// <param name="houseIdList"></param>
        /// <returns></returns>
        public static ErpCodeEnum House_UpdateLevel(JoinCompanyInfo joinCompanyInfo, HouseLevelEnum houseLevel, List<int> houseIdList)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            // The enum is cast to int before it is set, as HouseStatus and PubPrivStatus are
            // below. The server therefore receives the member's numeric value, and renumbering
            // these enums changes what is sent.
            args.Set("HouseLevel", (int)houseLevel);
            args.Set("List", houseIdList);

            ErpRespArgsV3 ret = ErpRemotingPost.PostPool(joinCompanyInfo, "House_UpdateLevel", args);
            ErpCodeEnum retCode = ret.GetResultCode();

            return retCode;
        }

        /// <summary>
        /// 设置状态
        /// </summary>
        /// <param name="houseStatus"></param>
        /// <param name="houseIdList"></param>
        /// <returns></returns>
        public static ErpCodeEnum House_UpdateStatus(JoinCompanyInfo joinCompanyInfo, HouseStatusEnum houseStatus, List<int> houseIdList)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("HouseStatus", (int)houseStatus);
            args.Set("List", houseIdList);

            ErpRespArgsV3 ret = ErpRemotingPost.PostPool(joinCompanyInfo, "House_UpdateStatus", args);
            ErpCodeEnum retCode = ret.GetResultCode();

            return retCode;
        }

        /// <summary>
        /// 批量设置公盘、私盘
        /// </summary>
        /// <param name="pubPrivStatus"></param>
        /// <param name="houseIdList"></param>
        /// <returns></returns>
        public static ErpCodeEnum House_UpdatePubPriv(JoinCompanyInfo joinCompanyInfo, PubPrivStatusEnum pubPrivStatus, List<int> houseIdList)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("PubPrivStatus", (int)pubPrivStatus);
            args.Set("List", houseIdList);
            
            ErpRespArgsV3 ret = ErpRemotingPost.PostPool(joinCompanyInfo, "House_UpdatePubPriv", args);
            ErpCodeEnum retCode = ret.GetResultCode();

            return retCode;
        }

        /// <summary>
        /// 批量转移房源
        /// </summary>
        /// <param name="toStoreId"></param>
        /// <param name="toUserId"></param>
        /// <param name="houseIdList"></param>
        /// <returns></returns>
        public static ErpCodeEnum House_Migrate(JoinCompanyInfo joinCompanyInfo, int toStoreId, int toUserId, List<int> houseIdList)
        {
            // The target store id and target user id are sent as given, alongside the list, with
            // no check of their values here.
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("ToStoreId", toStoreId);
            args.Set("ToUserId", toUserId);
            args.Set("List", houseIdList);
            
            ErpRespArgsV3 ret = ErpRemotingPost.PostPool(joinCompanyInfo, "House_Migrate", args);
            ErpCodeEnum retCode = ret.GetResultCode();

            return retCode;
        }

        /// <summary>
        /// 更新微店状态
        /// </summary>
        /// <param name="weStore"></param>
        /// <param name="houseIdList"></param>
        /// <returns></returns>
        public static bool House_UpdateWeidianStatus(JoinCompanyInfo joinCompanyInfo, int weStore, List<int> houseIdList)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("WeStore", weStore);
            args.Set("List", houseIdList);

            ErpRespArgsV3 ret = ErpRemotingPost.PostPool(joinCompanyInfo, "house_updateweidianstatus", args);
            ErpCodeEnum retCode = ret.GetResultCode();
            // Collapses the result code to a bool that is true only for ErpCodeEnum.OK, so any
            // other code reads as failure.
            bool retResult = (retCode == ErpCodeEnum.OK);

            return retResult;
        }

        /// <summary>
        /// 根据HouseId获得简单信息
        /// </summary>
        /// <param name="houseId"></param>
        /// <param name="hashtable"></param>
        /// <returns></returns>
        public static bool House_TryGetSimpleInfo(JoinCompanyInfo joinCompanyInfo, int houseId, out Hashtable hashtable)
        {
            // hashtable is set to null first so the out parameter has a value on every path,
            // including a null or empty list.
            hashtable = null;

            List<int> idList = new List<int>();
            idList.Add(houseId);
            // Reuses the list call with a one-element list. For example, houseId 42 becomes IdList
            // [42]. If the server returns entries, the first Hashtable becomes the result; if it
            // returns none, the method returns false.
            List<Hashtable> list = House_GetSimpleList(joinCompanyInfo, idList);

            if (list != null && list.Count > 0)
            {
                hashtable = list[0];
            }

            return (hashtable != null);
        }

        /// <summary>
        /// 根据HouseId列表获得简单信息
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        public static List<Hashtable> House_GetSimpleList(JoinCompanyInfo joinCompanyInfo, List<int> idList)
        {
            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("Oper", 1);            
            args.Set("IdList", idList);

            ErpRespArgsV3 ret = ErpRemotingPost.PostPool(joinCompanyInfo, "House_GetSimpleList", args);
            ErpCodeEnum retCode = ret.GetResultCode();
            // The list from the "List" entry is returned as is. House_TryGetSimpleInfo therefore
            // checks it for null and for zero entries before indexing.
            List<Hashtable> retInfo = ret.GetData<List<Hashtable>>("List");

            return retInfo;
        }

        /// <summary>
        /// 房源数据保存到草稿箱
        /// </summary>
        /// <param name="joinCompanyInfo"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static House_Update_Resp House_Drafts_Update(JoinCompanyInfo joinCompanyInfo, CompanyHouseData data)
        {
            // Same request as House_Update, posted to "House_Drafts_Update" instead.
            House_Update_Req req = new House_Update_Req();
            req.HouseData = data;

            ErpReqArgsV3 args = new ErpReqArgsV3();
            args.Set("Info", req);

            ErpRespArgsV3 ret = ErpRemotingPost.PostPool(joinCompanyInfo, "House_Drafts_Update", args);
            House_Update_Resp retInfo = ret.GetData<House_Update_Resp>("Info");

            return retInfo;
        }

    }

}
