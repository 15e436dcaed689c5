/*
 * Client wrappers for the rented-house remote calls. Each one builds an ErpReqArgsV3 of named
 * values, posts it with PostPool under an action name, and reads the reply by key. Single-item
 * reads return whatever GetData yields, list reads turn a null list into an empty one, and write
 * calls return the server's result code. The paged calls pass the request's prebuilt Args straight
 * through and wrap the raw reply in ErpPageListResp.
 */
namespace PridaRel.Client.Remoting
{
    using ErpRemotingPost = Evsaria.House.Erp.ErpService;
    using PridaRel.Entity.House;
    using Evsaria.House.Erp.Rented;
    using Evsaria.House.Erp.Common;
    using Partner.Common;
    using System.Collections.Generic;

    public class RentedRemoting
    {
        /// <summary>
        /// The request carries no arguments; the statistics object is read from the Statistics key
        /// of the reply.
        /// </summary>
        public static RentedStatistics Rented_GetStatistics(JoinCompanyInfo joinCompanyInfo)
        {
            ErpReqArgsV3 reqArgs = new ErpReqArgsV3();
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "Rented_GetStatistics", reqArgs);
            RentedStatistics value = respArgs.GetData<RentedStatistics>("Statistics");
            return value;
        }

        /// <summary>
        /// The house is read from the Info key without a null check, so a missing entry comes back
        /// as whatever GetData returns.
        /// </summary>
        public static RentedHouse Rented_House_Get(JoinCompanyInfo joinCompanyInfo, int houseId)
        {
            ErpReqArgsV3 reqArgs = new ErpReqArgsV3();
            reqArgs.Set("HouseId", houseId);
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "rented_house_get", reqArgs);
            RentedHouse value = respArgs.GetData<RentedHouse>("Info");
            return value;
        }

        /// <summary>
        /// Setting ProType to pb asks for protobuf output. The list then arrives as a base64 string
        /// under Info, which is decoded and deserialized with ProtoBufSerializer.
        /// </summary>
        public static Rent_House_GetList_Resp Rented_House_GetList(JoinCompanyInfo joinCompanyInfo, House_GetList_Req req)
        {
            ErpReqArgsV3 reqArgs = new ErpReqArgsV3();
            reqArgs.Set("Info", req);
            reqArgs.Set("ProType", "pb");
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "rented_house_getlist", reqArgs);
            // The result code is read but not checked; a reply without Info data yields an
            // empty response.
            ErpCodeEnum result = respArgs.GetResultCode();
            Rent_House_GetList_Resp resp = null;
            string base64 = respArgs.GetDataBaseType<string>("Info");
            // A malformed base64 string throws FormatException from Convert.FromBase64String.
            if (!string.IsNullOrEmpty(base64))
            {
                byte[] bsRespList = System.Convert.FromBase64String(base64);
                resp = ProtoBufSerializer.FromByteArray<Rent_House_GetList_Resp>(bsRespList);
            }
       
            // From here on the caller always gets a non-null response with a non-null DataList,
            // even when the payload was empty or carried no list.
            if (resp == null)
            {
                resp = new Rent_House_GetList_Resp();
            }

            if (resp.DataList == null)
            {
                resp.DataList = new List<RentedHouse>();
            }

            return resp;
        }

        /// <summary>
        /// The ServerError starting value is replaced by the reply's code whenever PostPool
        /// returns.
        /// </summary>
        public static ErpCodeEnum Rented_House_Update(JoinCompanyInfo joinCompanyInfo, RentedHouse info)
        {
            ErpCodeEnum result = ErpCodeEnum.ServerError;
            ErpReqArgsV3 reqArgs = new ErpReqArgsV3();
            reqArgs.Set("Info", info);
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "rented_house_update", reqArgs);
            result = respArgs.GetResultCode();
            return result;
        }

        public static RentedItem Rented_Item_Get(JoinCompanyInfo joinCompanyInfo, int houseId, int itemId)
        {
            ErpReqArgsV3 reqArgs = new ErpReqArgsV3();
            reqArgs.Set("HouseId", houseId);
            reqArgs.Set("ItemId", itemId);
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "rented_item_get", reqArgs);
            RentedItem value = respArgs.GetData<RentedItem>("Info");
            return value;
        }

        public static List<RentedItem> Rented_Item_GetList(JoinCompanyInfo joinCompanyInfo, int houseId)
        {
            ErpReqArgsV3 reqArgs = new ErpReqArgsV3();
            reqArgs.Set("HouseId", houseId);
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "rented_item_getlist", reqArgs);
            List<RentedItem> value = respArgs.GetData<List<RentedItem>>("List");
            if (value == null)
            {
                value = new List<RentedItem>();
            }
            return value;
        }

        /// <summary>
        /// This is the paged form: ErpPageListResp parses the whole reply itself.
        /// </summary>
        public static ErpPageListResp Rented_Item_GetList1(JoinCompanyInfo joinCompanyInfo, ErpPageListReq req)
        {
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "rented_item_getlist1", req.Args);
            ErpPageListResp resp = new ErpPageListResp(respArgs);
            return resp;
        }

        /// <summary>
        /// The item is passed by ref and replaced with the Info entry of the reply, whatever the
        /// result code. After the call, the caller's variable holds the server's copy, or whatever
        /// GetData returns when Info is absent.
        /// </summary>
        public static ErpCodeEnum Rented_Item_Update(JoinCompanyInfo joinCompanyInfo, ref RentedItem item)
        {
            ErpCodeEnum result = ErpCodeEnum.ServerError;
            ErpReqArgsV3 reqArgs = new ErpReqArgsV3();
            reqArgs.Set("Info", item);
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "rented_item_update", reqArgs);
            result = respArgs.GetResultCode();
            item = respArgs.GetData<RentedItem>("Info");
            return result;
        }

        /// <summary>
        /// Only the result code is returned; nothing else is read from the reply.
        /// </summary>
        public static ErpCodeEnum Rented_Item_Delete(JoinCompanyInfo joinCompanyInfo, int houseId, int itemId)
        {
            ErpReqArgsV3 reqArgs = new ErpReqArgsV3();
            reqArgs.Set("HouseId", houseId);
            reqArgs.Set("ItemId", itemId);
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "rented_item_delete", reqArgs);
            ErpCodeEnum result = respArgs.GetResultCode();
            return result;
        }

        /// <summary>
        /// The whole charge list and the Update string are sent exactly as given.
        /// </summary>
        public static ErpCodeEnum Rented_ItemCharge_Update(JoinCompanyInfo joinCompanyInfo, List<RentedItemCharge> list, string update)
        {
            ErpCodeEnum result = ErpCodeEnum.ServerError;
            ErpReqArgsV3 reqArgs = new ErpReqArgsV3();
            reqArgs.Set("List", list);
            reqArgs.Set("Update", update);
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "rented_itemcharge_update", reqArgs);
            result = respArgs.GetResultCode();
            return result;
        }

        /// <summary>
        /// As in Rented_Item_GetList, a null list in the reply becomes an empty list.
        /// </summary>
        public static List<RentedItemCharge> Rented_ItemCharge_GetList(JoinCompanyInfo joinCompanyInfo, int houseId, int itemId)
        {
            ErpReqArgsV3 reqArgs = new ErpReqArgsV3();
            reqArgs.Set("HouseId", houseId);
            reqArgs.Set("ItemId", itemId);
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "rented_itemcharge_getlist", reqArgs);
            List<RentedItemCharge> value = respArgs.GetData<List<RentedItemCharge>>("List");
            if (value == null)
            {
                value = new List<RentedItemCharge>();
            }
            return value;
        }

        /// <summary>
        /// This is the paged form for charges, with the same pass-through of req.Args as
        /// Rented_Item_GetList1.
        /// </summary>
        public static ErpPageListResp Rented_ItemCharge_GetList1(JoinCompanyInfo joinCompanyInfo, ErpPageListReq req)
        {
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "rented_itemcharge_getlist1", req.Args);
            ErpPageListResp resp = new ErpPageListResp(respArgs);
            return resp;
        }

        /// <summary>
        /// The caller must serialize the list to JSON beforehand; it is sent as a plain string
        /// under the List key.
        /// </summary>
        public static ErpCodeEnum Rented_ImportFromPersonal(JoinCompanyInfo joinCompanyInfo, string listJson)
        {
            ErpCodeEnum result = ErpCodeEnum.ServerError;
            ErpReqArgsV3 reqArgs = new ErpReqArgsV3();
            reqArgs.Set("List", listJson);
            ErpRespArgsV3 respArgs = ErpRemotingPost.PostPool(joinCompanyInfo, "rented_importfrompersonal", reqArgs);
            result = respArgs.GetResultCode();
            return result;
        }
    }
}
