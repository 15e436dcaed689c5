/*
 * Static client calls that turn each operation into a JSON request, send it over HTTP and unpack
 * the reply into typed objects, result codes or lists. Account-level operations go through Post
 * with a URL built on Program.WebSiteHost: the joined-company list, company creation and editing,
 * deletion and owner change. Every per-company operation goes through PostPool, which targets the
 * company's PoolHost and puts the operation name in the query string. Both paths write
 * CompanyClientGlobal.Mac into the request before serializing it, and PostPool also adds the
 * company id and the current user's encoded credential. Most wrappers only fill named keys with
 * Set and then read "Info", "List" or the result code from the reply. A ComputerUnauthorized
 * result is raised as an ErpExceptionV3 from PostPool, while every other result code comes back to
 * the caller as a value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using HouseClient;

namespace Evsaria.House.Erp
{
    /// <summary>
    /// Has no instance state; every member is static. Shared values are read at call time rather
    /// than captured: CompanyClientGlobal.Mac, HouseGlobal.CurrentUser and Program.WebSiteHost. For
    /// example, GetJoinCompanyList and PostPool both dereference HouseGlobal.CurrentUser, so it has
    /// to be set before either is called.
    /// </summary>
    public class ErpService
    {
        /// <summary>
        /// Sends reqArgs to a URL the caller has already prepared. Unlike PostPool, it leaves the
        /// URL untouched, sets no company id and does not inspect the result code. Every outcome,
        /// including a failure, is therefore handed back as an ErpRespArgsV3 that the caller must
        /// read.
        /// </summary>
        public static Common.ErpRespArgsV3 Post(string url, Common.ErpReqArgsV3 reqArgs)
        {
            // The MAC is set before Serialize so that it becomes part of the JSON body. Moving
            // this call below the next line would send a body without it.
            reqArgs.SetMac(CompanyClientGlobal.Mac);
            string reqJson = reqArgs.Serialize();
            // PostData returns the raw reply text. That text is parsed into a fresh response
            // object rather than reused anywhere else.
            string respJson = Partner.Common.Protobuf.Json.JsonHttp.PostData(url, reqJson, 300);
            Common.ErpRespArgsV3 respArgs = new Common.ErpRespArgsV3();
            // Deserialize fills the new instance in place, and that same instance is returned.
            respArgs.Deserialize(respJson);
            return respArgs;
        }

        /// <summary>
        /// Central path for every per-company operation. The oper argument names the server
        /// operation, such as "store_getlist" or "House_GetList", and reqArgs holds its named
        /// parameters. Wrappers only fill those parameters; the MAC, company id, host and user
        /// credential are all added here, from joinCompanyInfo and from global state.
        /// </summary>
        public static Common.ErpRespArgsV3 PostPool(Common.JoinCompanyInfo joinCompanyInfo, string oper, Common.ErpReqArgsV3 reqArgs)
        {
            reqArgs.SetMac(CompanyClientGlobal.Mac);
            // Because the company id is set here, wrappers do not need to set it. Store_GetList
            // sets the same id from the same JoinCompanyInfo before calling, so the value written
            // here is identical.
            reqArgs.SetCompanyId(joinCompanyInfo.CompanyInfo.CompanyId);

            // The query string carries the operation as o and the current user's credential,
            // encoded by CredentialV2.Encode, as c. PoolHost is placed directly in front of
            // "handler/v3/...", so it must end with a separator. For a host H and the operation
            // "store_delete", the result is H + "handler/v3/ServiceHandler.ashx?o=store_delete&c="
            // + encoded credential.
            string url = string.Format("{0}handler/v3/ServiceHandler.ashx?o={1}&c={2}", joinCompanyInfo.CompanyInfo.PoolHost, oper, HouseClientHelper.CredentialV2.Encode(HouseClient.HouseGlobal.CurrentUser));
            // GetRequestUrl rewrites the URL, and any "ischeck=1" in its output is then changed to
            // "ischeck=0". If the rewritten URL does not contain that text, Replace returns it
            // unchanged. Every URL built in this class passes through these same two steps.
            url = HouseClient.DravoRa.CouldHelper.GetRequestUrl(url).Replace("ischeck=1", "ischeck=0");

            string reqJson = reqArgs.Serialize();
            string respJson = Partner.Common.Protobuf.Json.JsonHttp.PostData(url, reqJson, 300);
            Common.ErpRespArgsV3 respArgs = new Common.ErpRespArgsV3();
            respArgs.Deserialize(respJson);
            // Only ComputerUnauthorized becomes an exception. Every other code, server errors
            // included, flows back inside the returned object, so each wrapper or its caller has
            // to check GetResultCode itself.
            if (respArgs.GetResultCode() == Common.ErpCodeEnum.ComputerUnauthorized)
            {
                // The exception carries both the request and the reply. A handler can then see
                // what was sent and the full server answer, not only the code.
                throw new Common.ErpExceptionV3(respArgs.GetResultCode()){ ReqArgs = reqArgs, RespArgs = respArgs };
            }
            return respArgs;
        }

        /// <summary>
        /// Reads the companies the current user has joined. The request goes to the main site
        /// through Post, not to a company pool. Each returned JoinCompanyInfo is the object that
        /// the PostPool-based methods below take to reach that company.
        /// </summary>
        public static List<Common.JoinCompanyInfo> GetJoinCompanyList()
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            // The user id travels in the body as "UserId". Post adds no credential to the URL,
            // unlike PostPool.
            reqArgs.Set("UserId", HouseClient.HouseGlobal.CurrentUser.UserId);

            // Account-level URLs insert "erp/" after the site host. Pool URLs built in PostPool
            // start directly with "handler/".
            string url = string.Format("{0}erp/handler/v3/ServiceHandler.ashx?o=getjoincompanylist", Program.WebSiteHost);
            url = HouseClient.DravoRa.CouldHelper.GetRequestUrl(url).Replace("ischeck=1", "ischeck=0");
            Common.ErpRespArgsV3 respArgs = Post(url, reqArgs);
            List<Common.JoinCompanyInfo> list = respArgs.GetData<List<Common.JoinCompanyInfo>>("List");
            // A null from GetData is replaced by an empty list, so callers can iterate without
            // checking for null.
            if (list == null)
            {
                list = new List<Evsaria.House.Erp.Common.JoinCompanyInfo>();
            }
            // Program.Debug receives the final list, which is never null at this point.
            Program.Debug(list);
            return list;
        }

        /// <summary>
        /// Creates a company from its display name alone. A new CompanyInfo with only DisplayName
        /// filled is sent as "Info", and only the server's result code is returned, not the created
        /// company.
        /// </summary>
        public static Common.ErpCodeEnum CreateCompany(string displayName)
        {
            Common.CompanyInfo info = new Evsaria.House.Erp.Common.CompanyInfo();
            info.DisplayName = displayName;

            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("Info", info);

            string url = string.Format("{0}erp/handler/v3/ServiceHandler.ashx?o=createcompany", Program.WebSiteHost);
            url = HouseClient.DravoRa.CouldHelper.GetRequestUrl(url).Replace("ischeck=1", "ischeck=0");
            Common.ErpRespArgsV3 respArgs = Post(url, reqArgs);
            Common.ErpCodeEnum code = respArgs.GetResultCode();
            return code;
        }

        /// <summary>
        /// Sends the whole companyInfo object plus userId. The key is spelled "userId" here,
        /// whereas GetJoinCompanyList and the invite and config calls use "UserId".
        /// </summary>
        public static Common.ErpCodeEnum UpdateCompanyInfo(Common.CompanyInfo companyInfo, int userId)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("Info", companyInfo);
            reqArgs.Set("userId", userId);
          
            string url = string.Format("{0}erp/handler/v3/ServiceHandler.ashx?o=updatecompanyinfo", Program.WebSiteHost);
            url = HouseClient.DravoRa.CouldHelper.GetRequestUrl(url).Replace("ischeck=1", "ischeck=0");
            Common.ErpRespArgsV3 respArgs = Post(url, reqArgs);
            Common.ErpCodeEnum code = respArgs.GetResultCode();
            return code;
        }

        /// <summary>
        /// Sends the company id together with the password as "Pwd". Only the result code comes
        /// back, so a rejected password shows up only as a non-OK code.
        /// </summary>
        public static Common.ErpCodeEnum UpdateCompanyIsDelete(int companyId, string pwd)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("CompanyId", companyId);
            reqArgs.Set("Pwd", pwd);

            // The operation name in this query string is mixed case ("UpdateCompanyIsDelete"),
            // unlike the lower-case names used by the other account-level calls.
            string url = string.Format("{0}erp/handler/v3/ServiceHandler.ashx?o=UpdateCompanyIsDelete", Program.WebSiteHost);
            url = HouseClient.DravoRa.CouldHelper.GetRequestUrl(url).Replace("ischeck=1", "ischeck=0");
            Common.ErpRespArgsV3 respArgs = Post(url, reqArgs);
            Common.ErpCodeEnum code = respArgs.GetResultCode();
            return code;
        }

        /// <summary>
        /// Sends the old and new creator ids as separate keys, alongside the company id and the
        /// password. The server's result code is returned unchanged.
        /// </summary>
        public static Common.ErpCodeEnum UpdateCreateUser(int companyId, string pwd, int oldCreateUserId, int newCreateUserId)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("CompanyId", companyId);
            reqArgs.Set("Pwd", pwd);
            reqArgs.Set("OldCreateUserId", oldCreateUserId);
            reqArgs.Set("NewCreateUserId", newCreateUserId);

            string url = string.Format("{0}erp/handler/v3/ServiceHandler.ashx?o=updatecreateuser", Program.WebSiteHost);
            url = HouseClient.DravoRa.CouldHelper.GetRequestUrl(url).Replace("ischeck=1", "ischeck=0");
            Common.ErpRespArgsV3 respArgs = Post(url, reqArgs);
            Common.ErpCodeEnum code = respArgs.GetResultCode();
            return code;
        }

        /// <summary>
        /// fromCache is passed through to the server as "FromCache"; this method keeps no cache of
        /// its own. A null list in the reply is replaced by an empty list.
        /// </summary>
        public static List<Common.StoreInfo> Store_GetList(Common.JoinCompanyInfo joinCompanyInfo, bool fromCache)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            // The company id set here is the same value PostPool writes again from
            // joinCompanyInfo.
            reqArgs.SetCompanyId(joinCompanyInfo.CompanyInfo.CompanyId);
            reqArgs.Set("FromCache", fromCache);
            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "store_getlist", reqArgs);
            List<Common.StoreInfo> list = respArgs.GetData<List<Common.StoreInfo>>("List");
            if (list == null)
            {
                list = new List<Evsaria.House.Erp.Common.StoreInfo>();
            }
            return list;
        }

        /// <summary>
        /// Results come back through two out parameters. code holds the result code, and
        /// outStoreInfo holds the store read from the reply's "Info". outStoreInfo is read whatever
        /// the code is, so after a failure it holds whatever the reply carries under that key.
        /// </summary>
        public static void Store_Update(Common.StoreInfo storeInfo, Common.JoinCompanyInfo joinCompanyInfo, out Common.ErpCodeEnum code, out Common.StoreInfo outStoreInfo)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("Info", storeInfo);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "store_update", reqArgs);
            code = respArgs.GetResultCode();
            outStoreInfo = respArgs.GetData<Common.StoreInfo>("Info");
        }

        /// <summary>
        /// Deletes a single store by id and returns the server's code.
        /// </summary>
        public static Common.ErpCodeEnum Store_Delete(int storeId, Common.JoinCompanyInfo joinCompanyInfo)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("StoreId", storeId);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "store_delete", reqArgs);
            Common.ErpCodeEnum code = respArgs.GetResultCode();
            return code;
        }

        /// <summary>
        /// Sends an empty parameter set; the company is identified only by the id PostPool adds.
        /// Returns the reply's "Info" without looking at the result code, so a failed call that is
        /// not ComputerUnauthorized yields whatever GetData produces rather than an exception.
        /// </summary>
        public static Common.CompanyHouseConfig CompConfig_Get(Common.JoinCompanyInfo joinCompanyInfo)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "compconfig_get", reqArgs);
            Common.CompanyHouseConfig config = respArgs.GetData<Common.CompanyHouseConfig>("Info");
            return config;
        }

        /// <summary>
        /// Sends the full config object as "Info" and returns only the result code.
        /// </summary>
        public static Common.ErpCodeEnum CompConfig_Update(Common.CompanyHouseConfig config, Common.JoinCompanyInfo joinCompanyInfo)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("Info", config);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "compconfig_update", reqArgs);
            Common.ErpCodeEnum code = respArgs.GetResultCode();
            return code;
        }

        /// <summary>
        /// "AddExistsUser" is always sent as true. The invitee is identified by mobile number and
        /// attached to storeId.
        /// </summary>
        public static Common.ErpCodeEnum UserInvite_Join(Common.JoinCompanyInfo joinCompanyInfo, int storeId, string inviteeMobileNO)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("StoreId", storeId);
            reqArgs.Set("AddExistsUser", true);
            reqArgs.Set("InviteeMobileNO", inviteeMobileNO);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "userinvite_join", reqArgs);
            Common.ErpCodeEnum code = respArgs.GetResultCode();
            return code;
        }

        /// <summary>
        /// Agree and Refuse below differ only in the operation name; both send just the user id.
        /// </summary>
        public static Common.ErpCodeEnum UserInvite_Agree(Common.JoinCompanyInfo joinCompanyInfo, int userId)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("UserId", userId);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "userinvite_agree", reqArgs);
            Common.ErpCodeEnum code = respArgs.GetResultCode();
            return code;
        }

        public static Common.ErpCodeEnum UserInvite_Refuse(Common.JoinCompanyInfo joinCompanyInfo, int userId)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("UserId", userId);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "userinvite_refuse", reqArgs);
            Common.ErpCodeEnum code = respArgs.GetResultCode();
            return code;
        }

        /// <summary>
        /// Same pattern as Store_GetList except that the company id is not set here, so it comes
        /// only from PostPool. A null list becomes an empty one.
        /// </summary>
        public static List<Common.CompanyUserInfo> User_GetList(Common.JoinCompanyInfo joinCompanyInfo, bool fromCache)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("FromCache", fromCache);
            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "user_getlist", reqArgs);
            List<Common.CompanyUserInfo> list = respArgs.GetData<List<Common.CompanyUserInfo>>("List");
            if (list == null)
            {
                list = new List<Evsaria.House.Erp.Common.CompanyUserInfo>();
            }
            return list;
        }

        /// <summary>
        /// Removes every user in userIdList in one request, under the key "List".
        /// </summary>
        public static Common.ErpCodeEnum User_Delete(Common.JoinCompanyInfo joinCompanyInfo, List<int> userIdList)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("List", userIdList);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "user_delete", reqArgs);
            Common.ErpCodeEnum code = respArgs.GetResultCode();
            return code;
        }

        /// <summary>
        /// updateType is sent as its int value, so renumbering UpdateCompanyUserRelationType
        /// changes what the server receives. storeId and roleId are sent once and go with the whole
        /// userIdList.
        /// </summary>
        public static Common.ErpCodeEnum UserRelation_Update(Common.JoinCompanyInfo joinCompanyInfo, int storeId, int roleId, Common.UpdateCompanyUserRelationType updateType, List<int> userIdList)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("StoreId", storeId);
            reqArgs.Set("RoleId", roleId);
            reqArgs.Set("UpdateType", (int)updateType);
            reqArgs.Set("List", userIdList);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "userrelation_update", reqArgs);
            Common.ErpCodeEnum code = respArgs.GetResultCode();
            return code;
        }

        /// <summary>
        /// Wraps data in a House_Update_Req and sends that wrapper as "Info". The reply's "Info" is
        /// read back as a House_Update_Resp; the result code is not returned separately, so any
        /// status has to come from that object.
        /// </summary>
        public static Common.House_Update_Resp House_Update(Common.JoinCompanyInfo joinCompanyInfo, Common.CompanyHouseData data)
        {
            Common.House_Update_Req req = new Common.House_Update_Req();
            req.HouseData = data;

            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("Info", req);

            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "house_update", args);
            Common.House_Update_Resp result = resp.GetData<Common.House_Update_Resp>("Info");
            return result;
        }

        /// <summary>
        /// Same request and reply shape as House_Update. The two methods differ only in the
        /// operation name, here "House_UpdateImage".
        /// </summary>
        public static Common.House_Update_Resp House_UpdateImage(Common.JoinCompanyInfo joinCompanyInfo, Common.CompanyHouseData data)
        {
            Common.House_Update_Req req = new Common.House_Update_Req();
            req.HouseData = data;

            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("Info", req);
            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "House_UpdateImage", args);
            Common.House_Update_Resp result = resp.GetData<Common.House_Update_Resp>("Info");
            return result;
        }

        /// <summary>
        /// Asks for a protobuf reply by setting "ProType" to "pb". "Info" then arrives as Base64
        /// text rather than a JSON object, which is why it is read with GetDataString and decoded
        /// here instead of through GetData.
        /// </summary>
        public static Common.House_GetList_Resp House_GetList(Common.JoinCompanyInfo joinCompanyInfo, Common.House_GetList_Req req)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("Info", req);
            args.Set("ProType", "pb");
            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "House_GetList", args);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            Common.House_GetList_Resp resp = null;
            string pbString = respArgs.GetDataString("Info");
            // If Info is missing, a failed call gives an empty list.
            if (pbString != null)
            {
                // Convert.FromBase64String throws FormatException on text that is not valid
                // Base64, and that exception reaches the caller.
                byte[] pbBuf = Convert.FromBase64String(pbString);
                resp = Partner.Common.ProtoBufSerializer.FromByteArray<Common.House_GetList_Resp>(pbBuf);
            }
            // This covers a null from the deserializer as well as the case where Info was absent.
            if (resp == null)
            {
                resp = new Common.House_GetList_Resp();
            }
            // After this step the method returns neither a null response nor a null DataList. For
            // example, when "Info" is absent, resp starts as null, becomes a new
            // House_GetList_Resp and then gets an empty DataList.
            if (resp.DataList == null)
            {
                resp.DataList = new List<Common.CompanyHouseData>();
            }
            return resp;
        }



        /// <summary>
        /// Callers receive only the house object read from "Info". A failed lookup that is not
        /// ComputerUnauthorized shows up only as whatever GetData returns.
        /// </summary>
        public static Common.CompanyHouseData House_Get(Common.JoinCompanyInfo joinCompanyInfo, int houseId)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("HouseId", houseId);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "House_Get", args);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            Common.CompanyHouseData data = respArgs.GetData<Common.CompanyHouseData>("Info");
            return data;
        }

        /// <summary>
        /// The single IsAttention flag applies to every id in houseIdList.
        /// </summary>
        public static Common.ErpCodeEnum House_Attention(Common.JoinCompanyInfo joinCompanyInfo, bool IsAttention, List<int> houseIdList)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("IsAttention", IsAttention);
            args.Set("List", houseIdList);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "House_Attention", args);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            return resultCode;
        }

        /// <summary>
        /// Sends the owner id and the id list under "List". House_Delete_Physical below sends
        /// exactly the same keys and differs only in the operation name.
        /// </summary>
        public static Common.ErpCodeEnum House_Delete_Logic(Common.JoinCompanyInfo joinCompanyInfo, int ownerUserId, List<int> houseIdList)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("OwnerUserId", ownerUserId);
            args.Set("List", houseIdList);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "House_Delete_Logic", args);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            return resultCode;
        }

        public static Common.ErpCodeEnum House_Delete_Physical(Common.JoinCompanyInfo joinCompanyInfo, int ownerUserId, List<int> houseIdList)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("OwnerUserId", ownerUserId);
            args.Set("List", houseIdList);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "House_Delete_Physical", args);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            return resultCode;
        }

        /// <summary>
        /// Returns the raw reply, so the caller reads both the result code and any data from it.
        /// </summary>
        public static Common.ErpRespArgsV3 House_Delete_Restore(Common.JoinCompanyInfo joinCompanyInfo, int houseId)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("HouseId", houseId);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "House_Delete_Restore", args);
            return respArgs;
        }

        /// <summary>
        /// houseLevel is sent as its int value, so the enum's numbering is part of the request.
        /// </summary>
        public static Common.ErpCodeEnum House_UpdateLevel(Common.JoinCompanyInfo joinCompanyInfo, Common.HouseLevelEnum houseLevel, List<int> houseIdList)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("HouseLevel", (int)houseLevel);
            args.Set("List", houseIdList);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "House_UpdateLevel", args);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            return resultCode;
        }

        /// <summary>
        /// houseStatus is sent as an int in the same way as the level above.
        /// </summary>
        public static Common.ErpCodeEnum House_UpdateStatus(Common.JoinCompanyInfo joinCompanyInfo, Common.HouseStatusEnum houseStatus, List<int> houseIdList)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("HouseStatus", (int)houseStatus);
            args.Set("List", houseIdList);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "House_UpdateStatus", args);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            return resultCode;
        }

        /// <summary>
        /// PubPrivStatusEnum is sent as an int. Customer_UpdatePubPriv sends the same key in the
        /// same way.
        /// </summary>
        public static Common.ErpCodeEnum House_UpdatePubPriv(Common.JoinCompanyInfo joinCompanyInfo, Common.PubPrivStatusEnum pubPrivStatus, List<int> houseIdList)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("PubPrivStatus", (int)pubPrivStatus);
            args.Set("List", houseIdList);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "House_UpdatePubPriv", args);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            return resultCode;
        }

        /// <summary>
        /// Moves every listed house to the target store and user in one request.
        /// </summary>
        public static Common.ErpCodeEnum House_Migrate(Common.JoinCompanyInfo joinCompanyInfo, int toStoreId, int toUserId, List<int> houseIdList)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("ToStoreId", toStoreId);
            args.Set("ToUserId", toUserId);
            args.Set("List", houseIdList);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "House_Migrate", args);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            return resultCode;
        }

        /// <summary>
        /// Returns true only for ErpCodeEnum.OK. Every other code gives false, and the caller
        /// cannot tell which code it was.
        /// </summary>
        public static bool House_UpdateWeidianStatus(Common.JoinCompanyInfo joinCompanyInfo, int weStore, List<int> houseIdList)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("WeStore", weStore);
            args.Set("List", houseIdList);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "house_updateweidianstatus", args);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            return resultCode == Common.ErpCodeEnum.OK;
        }

        /// <summary>
        /// Single-id shortcut over House_GetSimpleList. A houseId of 42 becomes the list [42], and
        /// the first table in the reply, if there is one, is handed back. Returns false when the
        /// reply list is null or empty, or when its first element is null.
        /// </summary>
        public static bool House_TryGetSimpleInfo(Common.JoinCompanyInfo joinCompanyInfo, int houseId, out Hashtable hashtable)
        {
            // An out parameter must be assigned before returning; null here marks the not-found
            // result.
            hashtable = null;
            List<int> idList = new List<int>();
            idList.Add(houseId);
            List<Hashtable> hashtableList = House_GetSimpleList(joinCompanyInfo, idList);
            // Only index 0 is used. Any further tables in the reply are ignored.
            if(hashtableList != null && hashtableList.Count > 0)
                hashtable = hashtableList[0];
            return hashtable != null;
        }

        /// <summary>
        /// Sends the ids together with a fixed "Oper" value of 1. The reply's "List" is returned
        /// with no empty fallback, so it can be null; House_TryGetSimpleInfo checks for that.
        /// </summary>
        public static List<Hashtable> House_GetSimpleList(Common.JoinCompanyInfo joinCompanyInfo, List<int> idList)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("Oper", 1);
            args.Set("IdList", idList);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "House_GetSimpleList", args);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();

            List<Hashtable> hashtableList = respArgs.GetData<List<Hashtable>>("List");
            return hashtableList;
        }

        /// <summary>
        /// Returns the full reply, so the caller can read both the code and any saved data from it.
        /// </summary>
        public static Common.ErpRespArgsV3 Customer_Update(Common.JoinCompanyInfo joinCompanyInfo, Common.Entity.Customer.CustomerInfo info)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("Info", info);

            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "Customer_Update", args);
            return resp;
        }

        /// <summary>
        /// Returns the customer from "Info". Only the object reaches the caller, not the result
        /// code.
        /// </summary>
        public static Common.Entity.Customer.CustomerInfo Customer_Get(Common.JoinCompanyInfo joinCompanyInfo, int customerId)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("CustomerId", customerId);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "Customer_Get", args);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            Common.Entity.Customer.CustomerInfo retult = respArgs.GetData<Common.Entity.Customer.CustomerInfo>("Info");
            return retult;
        }

        /// <summary>
        /// Unlike House_GetList, this sends no "ProType" and reads "Info" directly through GetData.
        /// There is no fallback object, so the caller can receive null.
        /// </summary>
        public static Common.PBArgs.Customer.Customer_GetList_Resp Customer_GetList(Common.JoinCompanyInfo joinCompanyInfo, Common.PBArgs.Customer.Customer_GetList_Req req)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("Info", req);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "Customer_GetList", args);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            Common.PBArgs.Customer.Customer_GetList_Resp resp = respArgs.GetData<Common.PBArgs.Customer.Customer_GetList_Resp>("Info");
            return resp;
        }

        /// <summary>
        /// Deletes all listed customers in one request.
        /// </summary>
        public static Common.ErpCodeEnum Customer_Delete(Common.JoinCompanyInfo joinCompanyInfo, List<int> customerIdList)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("List", customerIdList);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "Customer_Delete", args);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            return resultCode;
        }

        /// <summary>
        /// Same request shape as House_Migrate, applied to customers.
        /// </summary>
        public static Common.ErpCodeEnum Customer_Migrate(Common.JoinCompanyInfo joinCompanyInfo, int toStoreId, int toUserId, List<int> customerIdList)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("ToStoreId", toStoreId);
            args.Set("ToUserId", toUserId);
            args.Set("List", customerIdList);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "Customer_Migrate", args);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            return resultCode;
        }

        /// <summary>
        /// The status is sent as an int under the same key that House_UpdatePubPriv uses.
        /// </summary>
        public static Common.ErpCodeEnum Customer_UpdatePubPriv(Common.JoinCompanyInfo joinCompanyInfo, Common.PubPrivStatusEnum pubPrivStatus, List<int> customerIdList)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("PubPrivStatus", (int)pubPrivStatus);
            args.Set("List", customerIdList);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "Customer_UpdatePubPriv", args);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            return resultCode;
        }

        /// <summary>
        /// One flag applies to all the listed customers.
        /// </summary>
        public static Common.ErpCodeEnum Customer_Attention(Common.JoinCompanyInfo joinCompanyInfo, bool isAttention, List<int> customerIdList)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("IsAttention", isAttention);
            args.Set("List", customerIdList);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "Customer_Attention", args);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            return resultCode;
        }

        /// <summary>
        /// CustomerStatusEnum is sent as its int value.
        /// </summary>
        public static Common.ErpCodeEnum Customer_UpdateStatus(Common.JoinCompanyInfo joinCompanyInfo, Common.Entity.Customer.CustomerStatusEnum status, List<int> customerIdList)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("CustomerStatus", (int)status);
            args.Set("List", customerIdList);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "Customer_UpdateStatus", args);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            return resultCode;
        }

        /// <summary>
        /// Mirrors House_GetSimpleList for customers, with the same fixed "Oper" value. The list is
        /// returned without an empty fallback.
        /// </summary>
        public static List<Hashtable> Customer_GetSimpleList(Common.JoinCompanyInfo joinCompanyInfo, List<int> idList)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("Oper", 1);
            args.Set("IdList", idList);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "Customer_GetSimpleList", args);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            List<Hashtable> hashtableList = respArgs.GetData<List<Hashtable>>("List");
            return hashtableList;
        }

        /// <summary>
        /// Pages house follow-ups through "HouseFollowUp_Get". The total count and page count come
        /// back through GetDataInt, and the list is swapped for an empty one when null. All three
        /// out values are assigned on every path that returns normally.
        /// </summary>
        public static void GetErpHouseFollowUp(Common.JoinCompanyInfo joinCompanyInfo, Common.HouseFollowUpSerarchArgs args, out int dataCount, out int pageCount, out List<Common.Entity.ErpHouseFollowUp> list)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("Info", args);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "HouseFollowUp_Get", reqArgs);
            dataCount = respArgs.GetDataInt("DataCount");
            pageCount = respArgs.GetDataInt("PageCount");
            list = respArgs.GetData<List<Common.Entity.ErpHouseFollowUp>>("List");
            if (list == null)
            {
                list = new List<Common.Entity.ErpHouseFollowUp>();
            }
        }

        /// <summary>
        /// The caller builds reqArgs itself. PostPool still writes the MAC and company id into that
        /// same object before it is serialized.
        /// </summary>
        public static Common.ErpCodeEnum FollowUp_Add(Common.JoinCompanyInfo joinCompanyInfo, Common.ErpReqArgsV3 reqArgs)
        {
            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "FollowUp_Add", reqArgs);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            return resultCode;
        }

        /// <summary>
        /// Sends the request object as "Info" and returns the reply's "Info" as is, without a null
        /// fallback.
        /// </summary>
        public static Common.FollowUp_GetList_Resp FollowUp_GetList(Common.JoinCompanyInfo joinCompanyInfo, Common.FollowUp_GetList_Req req)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("Info", req);
            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "FollowUp_GetList", reqArgs);
            Common.FollowUp_GetList_Resp resp = respArgs.GetData<Common.FollowUp_GetList_Resp>("Info");
            return resp;
        }

        /// <summary>
        /// 根据客户ID获取房客客跟进
        /// </summary>
        /// <param name="customerId">房客ID</param>
        /// <returns></returns>
        public static Common.ErpRespArgsV3 FollowUp_GroupByCustomer_GetList(Common.JoinCompanyInfo joinCompanyInfo, int customerId)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("CustomerId", customerId);
            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "FollowUp_GroupByCustomer_GetList", reqArgs);
            // The raw reply is returned, so the caller extracts the follow-ups and checks the code
            // itself.
            return respArgs;
        }

        /// <summary>
        /// Sends no parameters. A null role list becomes an empty list.
        /// </summary>
        public static List<Common.PermissionRole> Permission_Get(Common.JoinCompanyInfo joinCompanyInfo)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "Permission_Get", reqArgs);
            List<Common.PermissionRole> list = resp.GetData<List<Common.PermissionRole>>("List");
            if (list == null)
            {
                list = new List<Common.PermissionRole>();
            }
            return list;
        }

        /// <summary>
        /// Sends the complete role list in one request and returns only the code.
        /// </summary>
        public static Common.ErpCodeEnum Permission_UpdateRole(Common.JoinCompanyInfo joinCompanyInfo, List<Common.PermissionRole> list)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("List", list);
            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "Permission_UpdateRole", reqArgs);
            Common.ErpCodeEnum code = resp.GetResultCode();
            return code;
        }

        /// <summary>
        /// Reads the user configuration for the company from "Info", with no fallback when it is
        /// absent.
        /// </summary>
        public static Common.CompanyUserConfig UserConfig_Get(Common.JoinCompanyInfo joinCompanyInfo)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "userconfig_get", reqArgs);
            Common.CompanyUserConfig config = respArgs.GetData<Common.CompanyUserConfig>("Info");
            return config;
        }

        /// <summary>
        /// Sends userId, the config object and typeList as three separate keys.
        /// </summary>
        public static Common.ErpCodeEnum UserConfig_Update(Common.JoinCompanyInfo joinCompanyInfo, int userId, Common.CompanyUserConfig config, List<Common.CompanyUserConfigTypeEnum> typeList)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("UserId", userId);
            reqArgs.Set("Config", config);
            reqArgs.Set("TypeList", typeList);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "UserConfig_Update", reqArgs);
            Common.ErpCodeEnum code = respArgs.GetResultCode();
            return code;
        }

        /// <summary>
        /// CompAuth_Get and CompAuth_Apply send no parameters of their own. The only per-computer
        /// value in the request is the MAC that PostPool adds.
        /// </summary>
        public static Common.Entity.Company.ComputerAuthorize CompAuth_Get(Common.JoinCompanyInfo joinCompanyInfo)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "CompAuth_Get", reqArgs);
            Common.Entity.Company.ComputerAuthorize info = respArgs.GetData<Common.Entity.Company.ComputerAuthorize>("Info");
            return info;
        }

        public static Common.Entity.Company.ComputerAuthorize CompAuth_Apply(Common.JoinCompanyInfo joinCompanyInfo)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "CompAuth_Apply", reqArgs);
            Common.Entity.Company.ComputerAuthorize info = respArgs.GetData<Common.Entity.Company.ComputerAuthorize>("Info");
            return info;
        }

        /// <summary>
        /// The list is returned without an empty fallback and may be null.
        /// </summary>
        public static List<Common.Entity.Company.ComputerAuthorize> CompAuth_Getlist(Common.JoinCompanyInfo joinCompanyInfo)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "compauth_getlist", reqArgs);
            List<Common.Entity.Company.ComputerAuthorize> list = respArgs.GetData<List<Common.Entity.Company.ComputerAuthorize>>("List");
            return list;
        }

        /// <summary>
        /// info.MAC is sent as "UpdateMac", a key separate from the caller's own MAC that PostPool
        /// writes into the request. Returns true only when the code is OK.
        /// </summary>
        public static bool Compauth_UpdateStatus(Common.JoinCompanyInfo joinCompanyInfo, Common.Entity.Company.ComputerAuthorize info)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("UpdateMac", info.MAC);
            reqArgs.Set("Status", info.Status);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "compauth_updatestatus", reqArgs);
            return respArgs.GetResultCode() == Common.ErpCodeEnum.OK;
        }

        /// <summary>
        /// The statistics are read from the key "Statistics" rather than "Info".
        /// </summary>
        public static Rented.RentedStatistics Rented_GetStatistics(Common.JoinCompanyInfo joinCompanyInfo)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "Rented_GetStatistics", reqArgs);
            Rented.RentedStatistics info = respArgs.GetData<Rented.RentedStatistics>("Statistics");
            return info;
        }

        /// <summary>
        /// Reads one rented house by id from "Info".
        /// </summary>
        public static Rented.RentedHouse Rented_House_Get(Common.JoinCompanyInfo joinCompanyInfo, int houseId)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("HouseId", houseId);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "rented_house_get", reqArgs);
            Rented.RentedHouse info = respArgs.GetData<Rented.RentedHouse>("Info");
            return info;
        }

        /// <summary>
        /// Decoded the same way as House_GetList: protobuf in Base64, and an empty list if Info is
        /// missing.
        /// </summary>
        public static Common.Rent_House_GetList_Resp Rented_House_GetList(Common.JoinCompanyInfo joinCompanyInfo, Common.House_GetList_Req req)
        {
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("Info", req);
            args.Set("ProType", "pb");
            // Reuses House_GetList_Req as the filter, but decodes the reply into
            // Rent_House_GetList_Resp.
            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "rented_house_getlist", args);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            Common.Rent_House_GetList_Resp resp = null;
            string pbString = respArgs.GetDataString("Info");
            if (pbString != null)
            {
                byte[] pbBuf = Convert.FromBase64String(pbString);
                resp = Partner.Common.ProtoBufSerializer.FromByteArray<Common.Rent_House_GetList_Resp>(pbBuf);
            }
            if (resp == null)
            {
                resp = new Common.Rent_House_GetList_Resp();
            }
            if (resp.DataList == null)
            {
                // The empty fallback here is typed as RentedHouse, matching this reply's DataList.
                resp.DataList = new List<Rented.RentedHouse>();
            }
            return resp;
        }

        /// <summary>
        /// code starts as ServerError but is always overwritten. PostPool either returns a reply or
        /// throws, so the initial value never reaches the return.
        /// </summary>
        public static Common.ErpCodeEnum Rented_House_Update(Common.JoinCompanyInfo joinCompanyInfo, Rented.RentedHouse info)
        {
            Common.ErpCodeEnum code = Common.ErpCodeEnum.ServerError;
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("Info", info);

            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "rented_house_update", args);
            code = resp.GetResultCode();
            return code;
        }

        /// <summary>
        /// Identifies the item by both houseId and itemId.
        /// </summary>
        public static Rented.RentedItem Rented_Item_Get(Common.JoinCompanyInfo joinCompanyInfo, int houseId, int itemId)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("HouseId", houseId);
            reqArgs.Set("ItemId", itemId);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "rented_item_get", reqArgs);
            Rented.RentedItem info = respArgs.GetData<Rented.RentedItem>("Info");
            return info;
        }

        /// <summary>
        /// A null item list becomes an empty list.
        /// </summary>
        public static List<Rented.RentedItem> Rented_Item_GetList(Common.JoinCompanyInfo joinCompanyInfo, int houseId)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("HouseId", houseId);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "rented_item_getlist", reqArgs);
            List<Rented.RentedItem> list = respArgs.GetData<List<Rented.RentedItem>>("List");
            if (list == null)
            {
                list = new List<Rented.RentedItem>();
            }
            return list;
        }

        /// <summary>
        /// Passes the caller's prepared req.Args straight to PostPool, and ErpPageListResp's
        /// constructor unpacks the reply. Task_GetList, Remind_Info_GetList, HKey_Info_GetList and
        /// Rented_ItemCharge_GetList1 follow the same pattern.
        /// </summary>
        public static Common.ErpPageListResp Rented_Item_GetList1(Common.JoinCompanyInfo joinCompanyInfo, Common.ErpPageListReq req)
        {
            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "rented_item_getlist1", req.Args);
            Common.ErpPageListResp resp = new Common.ErpPageListResp(respArgs);
            return resp;
        }

        /// <summary>
        /// The caller's item is replaced by the reply's "Info" whatever the result code is. After a
        /// failed call, the ref argument no longer holds the object that was sent.
        /// </summary>
        public static Common.ErpCodeEnum Rented_Item_Update(Common.JoinCompanyInfo joinCompanyInfo, ref Rented.RentedItem item)
        {
            Common.ErpCodeEnum code = Common.ErpCodeEnum.ServerError;
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("Info", item);

            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "rented_item_update", args);

            code = resp.GetResultCode();

            item = resp.GetData<Rented.RentedItem>("Info");

            return code;
        }

        public static Common.ErpCodeEnum Rented_Item_Delete(Common.JoinCompanyInfo joinCompanyInfo, int houseId, int itemId)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("HouseId", houseId);
            reqArgs.Set("ItemId", itemId);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "rented_item_delete", reqArgs);
            Common.ErpCodeEnum resultCode = respArgs.GetResultCode();
            return resultCode;
        }

        /// <summary>
        /// Sends the whole charge list together with the string update, both as given.
        /// </summary>
        public static Common.ErpCodeEnum Rented_ItemCharge_Update(Common.JoinCompanyInfo joinCompanyInfo, List<Rented.RentedItemCharge> list, string update)
        {
            Common.ErpCodeEnum code = Common.ErpCodeEnum.ServerError;
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("List", list);
            args.Set("Update", update);

            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "rented_itemcharge_update", args);

            code = resp.GetResultCode();

            return code;
        }

        /// <summary>
        /// Same key pair as Rented_Item_Get. A null list becomes an empty one.
        /// </summary>
        public static List<Rented.RentedItemCharge> Rented_ItemCharge_GetList(Common.JoinCompanyInfo joinCompanyInfo, int houseId, int itemId)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("HouseId", houseId);
            reqArgs.Set("ItemId", itemId);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "rented_itemcharge_getlist", reqArgs);
            List<Rented.RentedItemCharge> list = respArgs.GetData<List<Rented.RentedItemCharge>>("List");
            if (list == null)
            {
                list = new List<Rented.RentedItemCharge>();
            }
            return list;
        }

        public static Common.ErpPageListResp Rented_ItemCharge_GetList1(Common.JoinCompanyInfo joinCompanyInfo, Common.ErpPageListReq req)
        {
            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "rented_itemcharge_getlist1", req.Args);
            Common.ErpPageListResp resp = new Common.ErpPageListResp(respArgs);
            return resp;
        }

        /// <summary>
        /// listJson is already text, so it goes into "List" as a single string value rather than as
        /// a serialized list of ids.
        /// </summary>
        public static Common.ErpCodeEnum Rented_ImportFromPersonal(Common.JoinCompanyInfo joinCompanyInfo, string listJson)
        {
            Common.ErpCodeEnum code = Common.ErpCodeEnum.ServerError;
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("List", listJson);

            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "rented_importfrompersonal", args);

            code = resp.GetResultCode();

            return code;
        }

        /// <summary>
        /// loadFollowUp is passed to the server as "LoadFollowUp"; no follow-ups are fetched
        /// separately here.
        /// </summary>
        public static Common.Entity.Task.TaskInfo Task_Get(Common.JoinCompanyInfo joinCompanyInfo, int taskId, bool loadFollowUp)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("TaskId", taskId);
            reqArgs.Set("LoadFollowUp", loadFollowUp);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "Task_Get", reqArgs);
            Common.Entity.Task.TaskInfo info = respArgs.GetData<Common.Entity.Task.TaskInfo>("Info");
            return info;
        }

        public static Common.ErpPageListResp Task_GetList(Common.JoinCompanyInfo joinCompanyInfo, Common.ErpPageListReq req)
        {
            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "task_getlist", req.Args);
            Common.ErpPageListResp resp = new Common.ErpPageListResp(respArgs);
            return resp;
        }

        /// <summary>
        /// oldTaskState is passed to Set as the enum itself, not cast to int as the house and
        /// customer enums are, so its wire form depends on Serialize. As in Rented_Item_Update, the
        /// ref info is replaced by the reply's "Info" whatever the code is.
        /// </summary>
        public static Common.ErpCodeEnum Task_Update(Common.JoinCompanyInfo joinCompanyInfo, Common.Entity.Task.TaskStateEnum oldTaskState, Dictionary<int, string> businessList, ref Common.Entity.Task.TaskInfo info)
        {
            Common.ErpCodeEnum code = Common.ErpCodeEnum.ServerError;
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("Info", info);
            args.Set("OldTaskState", oldTaskState);
            args.Set("BusinessList", businessList);

            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "Task_Update", args);

            code = resp.GetResultCode();

            info = resp.GetData<Common.Entity.Task.TaskInfo>("Info");

            return code;
        }

        /// <summary>
        /// Deletes all listed tasks in one request under "TaskIdList".
        /// </summary>
        public static Common.ErpCodeEnum Task_Delete(Common.JoinCompanyInfo joinCompanyInfo, List<int> taskIdList)
        {
            Common.ErpCodeEnum code = Common.ErpCodeEnum.ServerError;
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("TaskIdList", taskIdList);

            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "Task_Delete", args);

            code = resp.GetResultCode();

            return code;
        }

        /// <summary>
        /// Adds a single follow-up and returns only the code.
        /// </summary>
        public static Common.ErpCodeEnum Task_AddFollowUp(Common.JoinCompanyInfo joinCompanyInfo, Common.Entity.Task.TaskFollowUp info)
        {
            Common.ErpCodeEnum code = Common.ErpCodeEnum.ServerError;
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("Info", info);

            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "Task_AddFollowUp", args);

            code = resp.GetResultCode();

            return code;
        }

        /// <summary>
        /// A null follow-up list is replaced by an empty list.
        /// </summary>
        public static List<Common.Entity.Task.TaskFollowUp> Task_GetFollowUpList(Common.JoinCompanyInfo joinCompanyInfo, int taskId)
        {
            Common.ErpCodeEnum code = Common.ErpCodeEnum.ServerError;
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("TaskId", taskId);

            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "Task_GetFollowUpList", args);

            List<Common.Entity.Task.TaskFollowUp> list = resp.GetData<List<Common.Entity.Task.TaskFollowUp>>("List");
            if (list == null)
            {
                list = new List<Common.Entity.Task.TaskFollowUp>();
            }
            return list;
        }

        /// <summary>
        /// Both counts default to 0 and are read only when the code is OK. If the reply carries
        /// counts but a non-OK code, the caller still sees 0 and 0.
        /// </summary>
        public static Common.ErpCodeEnum Task_GetTodoCount(Common.JoinCompanyInfo joinCompanyInfo, out int todoCount, out int endCount)
        {
            todoCount = 0;
            endCount = 0;
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "Task_GetTodoCount", args);

            Common.ErpCodeEnum code = resp.GetResultCode();
            if (code == Common.ErpCodeEnum.OK)
            {
                todoCount = resp.GetData<int>("TodoCount");
                endCount = resp.GetData<int>("EndCount");
            }
            return code;
        }

        /// <summary>
        /// Deletes all listed reminders in one request.
        /// </summary>
        public static Common.ErpCodeEnum Remind_Info_Delete(Common.JoinCompanyInfo joinCompanyInfo, List<int> remindIdList)
        {
            Common.ErpCodeEnum code = Common.ErpCodeEnum.ServerError;
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("RemindIdList", remindIdList);

            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "Remind_Info_Delete", args);

            code = resp.GetResultCode();

            return code;
        }

        /// <summary>
        /// Reads one reminder by id from "Info".
        /// </summary>
        public static Common.Entity.Remind.RemindInfo Remind_Info_Get(Common.JoinCompanyInfo joinCompanyInfo, int remindId)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("RemindId", remindId);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "Remind_Info_Get", reqArgs);
            Common.Entity.Remind.RemindInfo info = respArgs.GetData<Common.Entity.Remind.RemindInfo>("Info");
            return info;
        }

        public static Common.ErpPageListResp Remind_Info_GetList(Common.JoinCompanyInfo joinCompanyInfo, Common.ErpPageListReq req)
        {
            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "Remind_Info_GetList", req.Args);
            Common.ErpPageListResp resp = new Common.ErpPageListResp(respArgs);
            return resp;
        }

        /// <summary>
        /// Sends the time window as two DateTime values. A null list becomes an empty one.
        /// </summary>
        public static List<Common.Entity.Remind.RemindInfo> Remind_Info_GetList_Calendar(Common.JoinCompanyInfo joinCompanyInfo, DateTime beginTime, DateTime endTime)
        {
            Common.ErpCodeEnum code = Common.ErpCodeEnum.ServerError;
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("BeginTime", beginTime);
            args.Set("EndTime", endTime);

            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "Remind_Info_GetList_Calendar", args);

            List<Common.Entity.Remind.RemindInfo> list = resp.GetData<List<Common.Entity.Remind.RemindInfo>>("List");
            if (list == null)
            {
                list = new List<Common.Entity.Remind.RemindInfo>();
            }
            return list;
        }

        /// <summary>
        /// The ref info is overwritten by the reply's "Info" regardless of the code.
        /// </summary>
        public static Common.ErpCodeEnum Remind_Info_Update(Common.JoinCompanyInfo joinCompanyInfo, ref Common.Entity.Remind.RemindInfo info)
        {
            Common.ErpCodeEnum code = Common.ErpCodeEnum.ServerError;
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("Info", info);

            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "Remind_Info_Update", args);

            code = resp.GetResultCode();

            info = resp.GetData<Common.Entity.Remind.RemindInfo>("Info");

            return code;
        }

        /// <summary>
        /// Convenience overload that forwards a delayMinute of 0.
        /// </summary>
        public static Common.ErpCodeEnum Remind_Record_Confirm(Common.JoinCompanyInfo joinCompanyInfo, int remindId, int recordId, Common.Entity.Remind.RemindConfirmStateEnum confirmState)
        {
            return Remind_Record_Confirm(joinCompanyInfo, remindId, recordId, confirmState, 0);
        }

        /// <summary>
        /// confirmState is passed as the enum itself, not as an int. delayMinute is always sent,
        /// including the 0 supplied by the shorter overload.
        /// </summary>
        public static Common.ErpCodeEnum Remind_Record_Confirm(Common.JoinCompanyInfo joinCompanyInfo, int remindId, int recordId, Common.Entity.Remind.RemindConfirmStateEnum confirmState, int delayMinute)
        {
            Common.ErpCodeEnum code = Common.ErpCodeEnum.ServerError;
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("RemindId", remindId);
            args.Set("RecordId", recordId);
            args.Set("ConfirmState", confirmState);
            args.Set("DelayMinute", delayMinute);

            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "Remind_Record_Confirm", args);

            code = resp.GetResultCode();

            return code;
        }

        /// <summary>
        /// Identifies the record by both the reminder id and the record id.
        /// </summary>
        public static Common.Entity.Remind.RemindRecord Remind_Record_Get(Common.JoinCompanyInfo joinCompanyInfo, int remindId, int recordId)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("RemindId", remindId);
            reqArgs.Set("RecordId", recordId);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "Remind_Record_Get", reqArgs);
            Common.Entity.Remind.RemindRecord info = respArgs.GetData<Common.Entity.Remind.RemindRecord>("Info");
            return info;
        }

        public static Common.ErpCodeEnum Remind_GetTodoCount(Common.JoinCompanyInfo joinCompanyInfo, out int todoCount)
        {
            todoCount = 0;
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "Remind_GetTodoCount", reqArgs);

            Common.ErpCodeEnum code = respArgs.GetResultCode();
            if (code == Common.ErpCodeEnum.OK)
            {
                todoCount = respArgs.GetData<int>("TodoCount");
            }
            return code;
        }


        /// <summary>
        /// All four HKey_Oper methods post to the same "HKey_Oper" operation, and OperType selects
        /// the action. Lend sends a whole record, while the others send only ids.
        /// </summary>
        public static Common.ErpCodeEnum HKey_Oper_Lend(Common.JoinCompanyInfo joinCompanyInfo, Common.Entity.HKey.HKeyRecord record)
        {
            Common.ErpCodeEnum code = Common.ErpCodeEnum.ServerError;
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("OperType", Common.Entity.HKey.HKeyOperTypeEnum.Lend);
            args.Set("Record", record);

            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "HKey_Oper", args);

            code = resp.GetResultCode();

            return code;
        }

        /// <summary>
        /// Sends both the key id and the record id. The other HKey_Oper methods besides Lend send
        /// only the key id.
        /// </summary>
        public static Common.ErpCodeEnum HKey_Oper_RevertToStore(Common.JoinCompanyInfo joinCompanyInfo, int hkeyId, int hkeyRecordId)
        {
            Common.ErpCodeEnum code = Common.ErpCodeEnum.ServerError;
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();

            args.Set("OperType", Common.Entity.HKey.HKeyOperTypeEnum.RevertToStore);
            args.Set("HKeyId", hkeyId);
            args.Set("HKeyRecordId", hkeyRecordId);

            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "HKey_Oper", args);
            code = resp.GetResultCode();
            return code;
        }

        public static Common.ErpCodeEnum HKey_Oper_RevertToHomeowner(Common.JoinCompanyInfo joinCompanyInfo, int hkeyId)
        {
            Common.ErpCodeEnum code = Common.ErpCodeEnum.ServerError;
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();

            args.Set("OperType", Common.Entity.HKey.HKeyOperTypeEnum.RevertToHomeowner);
            args.Set("HKeyId", hkeyId);

            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "HKey_Oper", args);
            code = resp.GetResultCode();
            return code;
        }

        public static Common.ErpCodeEnum HKey_Oper_ReAdd(Common.JoinCompanyInfo joinCompanyInfo, int hkeyId)
        {
            Common.ErpCodeEnum code = Common.ErpCodeEnum.ServerError;
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();

            args.Set("OperType", Common.Entity.HKey.HKeyOperTypeEnum.ReAdd);
            args.Set("HKeyId", hkeyId);

            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "HKey_Oper", args);
            code = resp.GetResultCode();
            return code;
        }

        /// <summary>
        /// Returns the raw reply for the caller to unpack.
        /// </summary>
        public static Common.ErpRespArgsV3 HKey_Info_Get(Common.JoinCompanyInfo joinCompanyInfo, int hkeyId)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("HKeyId", hkeyId);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "HKey_Info_Get", reqArgs);
            return respArgs;
        }

        public static Common.ErpPageListResp HKey_Info_GetList(Common.JoinCompanyInfo joinCompanyInfo, Common.ErpPageListReq req)
        {
            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "HKey_Info_GetList", req.Args);
            Common.ErpPageListResp resp = new Common.ErpPageListResp(respArgs);
            return resp;
        }

        /// <summary>
        /// The ref info is replaced by the reply's "Info" regardless of the code.
        /// </summary>
        public static Common.ErpCodeEnum HKey_Info_Update(Common.JoinCompanyInfo joinCompanyInfo, ref Common.Entity.HKey.HKeyInfo info)
        {
            Common.ErpCodeEnum code = Common.ErpCodeEnum.ServerError;
            Common.ErpReqArgsV3 args = new Common.ErpReqArgsV3();
            args.Set("Info", info);

            Common.ErpRespArgsV3 resp = PostPool(joinCompanyInfo, "HKey_Info_Update", args);

            code = resp.GetResultCode();

            info = resp.GetData<Common.Entity.HKey.HKeyInfo>("Info");

            return code;
        }

        /// <summary>
        /// Reads one record identified by the key id and the record id.
        /// </summary>
        public static Common.Entity.HKey.HKeyRecord HKey_Record_Get(Common.JoinCompanyInfo joinCompanyInfo, int hkeyId, int hkeyRecordId)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("HKeyId", hkeyId);
            reqArgs.Set("HKeyRecordId", hkeyRecordId);

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "HKey_Record_Get", reqArgs);
            Common.Entity.HKey.HKeyRecord info = respArgs.GetData<Common.Entity.HKey.HKeyRecord>("Info");
            return info;
        }

        /// <summary>
        /// HKey_Record_GetListLend and HKey_Record_GetListAll share one operation and differ only
        /// in the "Type" value: "lend" here, "all" in the other. Neither swaps a null list for an
        /// empty one.
        /// </summary>
        public static List<Common.Entity.HKey.HKeyRecord> HKey_Record_GetListLend(Common.JoinCompanyInfo joinCompanyInfo, int hkeyId)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("HKeyId", hkeyId);
            reqArgs.Set("Type", "lend");

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "HKey_Record_GetList", reqArgs);
            List<Common.Entity.HKey.HKeyRecord> list = respArgs.GetData<List<Common.Entity.HKey.HKeyRecord>>("List");
            return list;
        }

        public static List<Common.Entity.HKey.HKeyRecord> HKey_Record_GetListAll(Common.JoinCompanyInfo joinCompanyInfo, int hkeyId)
        {
            Common.ErpReqArgsV3 reqArgs = new Common.ErpReqArgsV3();
            reqArgs.Set("HKeyId", hkeyId);
            reqArgs.Set("Type", "all");

            Common.ErpRespArgsV3 respArgs = PostPool(joinCompanyInfo, "HKey_Record_GetList", reqArgs);
            List<Common.Entity.HKey.HKeyRecord> list = respArgs.GetData<List<Common.Entity.HKey.HKeyRecord>>("List");
            return list;
        }

    }
}
