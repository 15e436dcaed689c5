// Part of the company-server stand-in: the company's houses (CompanyHouseData rows), their list
// (answered as base64 protobuf when ProType=pb), batch changes, recycle bin and the free house limit.
using System;
using System.Collections.Generic;
using Evsaria.House.Erp.Common;
using Newtonsoft.Json.Linq;
using Partner.Common;

namespace ErpServer
{
    public partial class ErpHandler
    {
        private void RegisterHouse()
        {
            _poolActions["house_update"] = HouseUpdate;
            _poolActions["House_UpdateImage"] = HouseUpdateImage;
            _poolActions["House_Drafts_Update"] = HouseUpdate;
            _poolActions["House_GetList"] = HouseGetList;
            _poolActions["House_Get"] = c => c.Data("Info", LiveHouse(c, c.Int("HouseId"), true));
            _poolActions["House_GetSimpleList"] = HouseGetSimpleList;
            _poolActions["House_Attention"] = c => Attention(c, "House", ErpData.Bool(c.Req["IsAttention"]), c.IntList("List"));
            _poolActions["House_Delete_Logic"] = c => HouseSet(c, h => h["IsLogicDelete"] = true);
            _poolActions["House_Delete_Physical"] = HouseDeletePhysical;
            _poolActions["House_Delete_Restore"] = HouseDeleteRestore;
            _poolActions["House_UpdateLevel"] = c => HouseSet(c, h => h["HouseLevel"] = c.Int("HouseLevel"));
            _poolActions["House_UpdateStatus"] = c => HouseSet(c, h => h["HouseStatus"] = c.Int("HouseStatus"));
            _poolActions["House_UpdatePubPriv"] = c => HouseSet(c, h => h["PubPrivStatus"] = c.Int("PubPrivStatus"));
            _poolActions["House_Migrate"] = HouseMigrate;
            _poolActions["house_updateweidianstatus"] = c => HouseSet(c, h => h["HouseData"]["WeStore"] = c.Int("WeStore"));
            _poolActions["HouseFollowUp_Get"] = HouseFollowUpGet;

            _permissions["House_UpdateImage"] = "B005";
            _permissions["House_Delete_Logic"] = "B007";
            _permissions["House_Delete_Physical"] = "B007";
            _permissions["House_Delete_Restore"] = "B007";
            _permissions["House_UpdateLevel"] = "B003";
            _permissions["House_UpdateStatus"] = "B004";
            _permissions["House_UpdatePubPriv"] = "B009";
            _permissions["House_Migrate"] = "B002";
            _permissions["HouseFollowUp_Get"] = "B008";
        }

        private static JArray Houses(ErpCall call)
        {
            return ErpData.Table(call.Company, "Houses");
        }

        private static int HouseId(JObject row)
        {
            return ErpData.Int(row["HouseData"]["DbId"]);
        }

        private static JObject FindHouse(ErpCall call, int houseId)
        {
            foreach (JObject row in Houses(call))
            {
                if (HouseId(row) == houseId)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// A house that is not in the recycle bin (or any stored house when withDeleted).
        /// </summary>
        private static JObject LiveHouse(ErpCall call, int houseId, bool withDeleted)
        {
            JObject row = FindHouse(call, houseId);
            if (row == null || (!withDeleted && ErpData.Bool(row["IsLogicDelete"])))
            {
                call.Code(ErpCodeEnum.UnExists);
                return null;
            }
            return row;
        }

        /// <summary>
        /// The houses an unpaid company may keep: the free count unless the service end is ahead.
        /// </summary>
        private static int MaxHouseCount(JObject company)
        {
            JObject info = (JObject)company["Info"];
            if (ErpData.Date(info["ServiceEndTime"]) > DateTime.Now)
            {
                return ErpData.Int(info["MaxHouseCount"]);
            }
            return CompanyDefaultValue.FreeHouseCount;
        }

        /// <summary>
        /// Adds a house (DbId 0) or replaces one. A new house over the company's limit gets
        /// ReachLimit; changing another agent's house needs the B006 permission.
        /// </summary>
        private void HouseUpdate(ErpCall call)
        {
            JObject req = call.Req["Info"] as JObject;
            JObject data = req == null ? null : req["HouseData"] as JObject;
            if (data == null || !(data["HouseData"] is JObject))
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            data = (JObject)data.DeepClone();
            JObject house = (JObject)data["HouseData"];
            int houseId = ErpData.Int(house["DbId"]);
            JObject resp = new JObject();
            resp["RepeatList"] = new JArray();
            DateTime now = DateTime.Now;
            if (houseId == 0)
            {
                if (Houses(call).Count >= MaxHouseCount(call.Company))
                {
                    call.Code(ErpCodeEnum.ReachLimit);
                    resp["Result"] = (int)ErpCodeEnum.ReachLimit;
                    call.Data("Info", resp);
                    return;
                }
                houseId = ErpData.NextId(call.Company, "House");
                house["DbId"] = houseId;
                house["CreateTime"] = now;
                if (ErpData.Int(house["UserId"]) == 0)
                {
                    house["UserId"] = call.UserId;
                }
                if (ErpData.Int(data["StoreId"]) == 0)
                {
                    data["StoreId"] = call.Member["StoreId"];
                }
                data["FollowUpCount"] = 0;
                data["FollowUpLastTime"] = now;
            }
            else
            {
                JObject old = LiveHouse(call, houseId, false);
                if (old == null)
                {
                    resp["Result"] = (int)ErpCodeEnum.UnExists;
                    call.Data("Info", resp);
                    return;
                }
                if (!CanWriteHouse(call, old))
                {
                    call.Code(ErpCodeEnum.Forbidden);
                    resp["Result"] = (int)ErpCodeEnum.Forbidden;
                    call.Data("Info", resp);
                    return;
                }
                data["FollowUpCount"] = old["FollowUpCount"];
                data["FollowUpLastTime"] = old["FollowUpLastTime"];
                house["CreateTime"] = old["HouseData"]["CreateTime"];
                old.Remove();
            }
            data["CompanyId"] = call.CompanyId;
            house["UpdateTime"] = now;
            Houses(call).Add(data);
            resp["Result"] = (int)ErpCodeEnum.OK;
            resp["HouseData"] = data;
            call.Data("Info", resp);
        }

        /// <summary>
        /// As the client's PermissionCheck: managers change any house; others only houses of their
        /// own store: their own, all of them as store manager, others' with the B006 permission.
        /// </summary>
        private static bool CanWriteHouse(ErpCall call, JObject house)
        {
            int roleId = ErpData.Int(call.Member["RoleId"]);
            if (IsCreator(call) || roleId == ManagerRoleId)
            {
                return true;
            }
            if (ErpData.Int(house["StoreId"]) != ErpData.Int(call.Member["StoreId"]))
            {
                return false;
            }
            return ErpData.Int(house["HouseData"]["UserId"]) == call.UserId || roleId == StoreManagerRoleId || HasPermission(call, "B006");
        }

        private void HouseUpdateImage(ErpCall call)
        {
            JObject req = call.Req["Info"] as JObject;
            JObject data = req == null ? null : req["HouseData"] as JObject;
            JObject row = data == null ? null : LiveHouse(call, ErpData.Int(data["HouseData"]["DbId"]), false);
            JObject resp = new JObject();
            if (row == null)
            {
                call.Code(ErpCodeEnum.UnExists);
                resp["Result"] = (int)ErpCodeEnum.UnExists;
            }
            else
            {
                foreach (string key in new string[] { "Images", "HouseTypeImages", "AreaImages", "HouseSaveImages" })
                {
                    row["HouseData"][key] = data["HouseData"][key];
                }
                row["IsMorePic"] = data["IsMorePic"];
                resp["Result"] = (int)ErpCodeEnum.OK;
                resp["HouseData"] = row;
            }
            call.Data("Info", resp);
        }

        /// <summary>
        /// Applies a change to each house of the List that is not in the recycle bin.
        /// </summary>
        private void HouseSet(ErpCall call, Action<JObject> change)
        {
            foreach (int id in call.IntList("List"))
            {
                JObject row = FindHouse(call, id);
                if (row != null)
                {
                    change(row);
                }
            }
        }

        private void HouseMigrate(ErpCall call)
        {
            JObject member = FindMember(call.Company, call.Int("ToUserId"));
            if (member == null || ErpData.Int(member["Status"]) != (int)CompanyUserStatusEnum.Active)
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            HouseSet(call, h =>
            {
                h["StoreId"] = call.Int("ToStoreId") > 0 ? call.Int("ToStoreId") : ErpData.Int(member["StoreId"]);
                h["HouseData"]["UserId"] = call.Int("ToUserId");
            });
        }

        private void HouseDeletePhysical(ErpCall call)
        {
            foreach (int id in call.IntList("List"))
            {
                JObject row = FindHouse(call, id);
                if (row != null && ErpData.Bool(row["IsLogicDelete"]))
                {
                    row.Remove();
                }
            }
        }

        private void HouseDeleteRestore(ErpCall call)
        {
            JObject row = LiveHouse(call, call.Int("HouseId"), true);
            if (row != null)
            {
                row["IsLogicDelete"] = false;
            }
        }

        /// <summary>
        /// Marks or unmarks records the caller follows.
        /// </summary>
        private static void Attention(ErpCall call, string kind, bool on, List<int> ids)
        {
            JArray table = ErpData.Table(call.Company, "Attention");
            foreach (int id in ids)
            {
                bool found = false;
                foreach (JObject a in table)
                {
                    if (ErpData.Int(a["UserId"]) == call.UserId && ErpData.Str(a["Kind"]) == kind && ErpData.Int(a["Id"]) == id)
                    {
                        found = true;
                        if (!on)
                        {
                            a.Remove();
                        }
                        break;
                    }
                }
                if (on && !found)
                {
                    table.Add(new JObject(new JProperty("UserId", call.UserId), new JProperty("Kind", kind), new JProperty("Id", id)));
                }
            }
        }

        private static bool IsAttention(ErpCall call, string kind, int id)
        {
            foreach (JObject a in ErpData.Table(call.Company, "Attention"))
            {
                if (ErpData.Int(a["UserId"]) == call.UserId && ErpData.Str(a["Kind"]) == kind && ErpData.Int(a["Id"]) == id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The houses matching House_GetList_Req (a filter at -1, 0 or empty is not applied).
        /// </summary>
        private static List<JObject> FindHouses(ErpCall call, JObject req)
        {
            List<JObject> rows = new List<JObject>();
            bool deleted = ErpData.Bool(req["IsLogicDelete"]);
            foreach (JObject row in Houses(call))
            {
                JObject h = (JObject)row["HouseData"];
                if (ErpData.Bool(row["IsLogicDelete"]) != deleted
                    || ErpData.Int(req["HouseId"]) > 0 && HouseId(row) != ErpData.Int(req["HouseId"])
                    || ErpData.Int(h["DataType"]) != ErpData.Int(req["HouseDataType"]) && !deleted
                    || ErpData.Int(req["StoreId"]) > 0 && ErpData.Int(row["StoreId"]) != ErpData.Int(req["StoreId"])
                    || ErpData.Int(req["UserId"]) > 0 && ErpData.Int(h["UserId"]) != ErpData.Int(req["UserId"])
                    || ErpData.Int(req["AgentId"]) > 0 && ErpData.Int(h["UserId"]) != ErpData.Int(req["AgentId"])
                    || ErpData.Int(req["SubType"]) >= 0 && ErpData.Int(h["SubType"]) != ErpData.Int(req["SubType"])
                    || ErpData.Int(req["HouseLevel"]) >= 0 && ErpData.Int(row["HouseLevel"]) != ErpData.Int(req["HouseLevel"])
                    || ErpData.Int(req["PubPrivStatus"]) >= 0 && ErpData.Int(row["PubPrivStatus"]) != ErpData.Int(req["PubPrivStatus"])
                    || ErpData.Int(req["HouseStatus"]) >= 0 && ErpData.Int(row["HouseStatus"]) != ErpData.Int(req["HouseStatus"])
                    || ErpData.Int(req["WeidianStatus"]) > 0 && ErpData.Int(h["WeStore"]) != 1
                    || ErpData.Int(req["Price_E"]) > 0 && (ErpData.Int(h["Price"]) < ErpData.Int(req["Price_B"]) || ErpData.Int(h["Price"]) > ErpData.Int(req["Price_E"]))
                    || !Contains(h["AreaName"], req["AreaName"])
                    || !Contains(h["AreaName"], req["Keyword"]) && !Contains(h["Title"], req["Keyword"])
                    || ErpData.Bool(req["IsAttention"]) && !IsAttention(call, "House", HouseId(row)))
                {
                    continue;
                }
                rows.Add(row);
            }
            return rows;
        }

        private static bool Contains(JToken value, JToken part)
        {
            string p = ErpData.Str(part);
            return string.IsNullOrEmpty(p) || ErpData.Str(value).Contains(p);
        }

        /// <summary>
        /// House_GetList_Resp as base64 protobuf when ProType=pb, else as JSON.
        /// </summary>
        private static void HouseGetList(ErpCall call)
        {
            JObject req = call.Req["Info"] as JObject ?? new JObject();
            List<JObject> rows = FindHouses(call, req);
            rows.Reverse();
            List<JObject> page = Page(call, rows, ErpData.Int(req["PageSize"]), ErpData.Int(req["PageIndex"]));
            House_GetList_Resp resp = new House_GetList_Resp();
            resp.DataCount = rows.Count;
            resp.PageCount = call.Resp.GetDataInt("PageCount");
            resp.DataList = new List<CompanyHouseData>();
            foreach (JObject row in page)
            {
                resp.DataList.Add(row.ToObject<CompanyHouseData>());
            }
            AnswerInfo(call, resp);
        }

        private static void AnswerInfo<T>(ErpCall call, T info)
        {
            if (ErpData.Str(call.Req["ProType"]) == "pb")
            {
                call.Data("Info", Convert.ToBase64String(ProtoBufSerializer.ToByteArray<T>(info)));
            }
            else
            {
                call.Data("Info", info);
            }
        }

        private static void HouseGetSimpleList(ErpCall call)
        {
            JArray list = new JArray();
            foreach (int id in call.IntList("IdList"))
            {
                JObject row = FindHouse(call, id);
                if (row == null)
                {
                    continue;
                }
                JObject h = (JObject)row["HouseData"];
                JObject item = new JObject();
                item["HouseId"] = id;
                item["DataType"] = h["DataType"];
                item["AreaName"] = h["AreaName"];
                item["Price"] = h["Price"];
                item["BuildingNO"] = row["BuildingNO"];
                item["BuildingUnit"] = row["BuildingUnit"];
                item["BuildingDoorplate"] = row["BuildingDoorplate"];
                item["UserId"] = h["UserId"];
                list.Add(item);
            }
            call.Data("List", list);
        }

        /// <summary>
        /// The house follow-ups (ErpHouseFollowUp), newest first, paged by HouseFollowUpSerarchArgs.
        /// </summary>
        private static void HouseFollowUpGet(ErpCall call)
        {
            JObject args = call.Req["Info"] as JObject ?? new JObject();
            List<JObject> rows = new List<JObject>();
            foreach (JObject f in ErpData.Table(call.Company, "FollowUps"))
            {
                if (ErpData.Int(f["SourceType"]) != 0 && ErpData.Int(f["HouseId"]) == 0
                    || ErpData.Int(args["HouseId"]) > 0 && ErpData.Int(f["HouseId"]) != ErpData.Int(args["HouseId"])
                    || ErpData.Int(args["StoreId"]) > 0 && ErpData.Int(f["StoreId"]) != ErpData.Int(args["StoreId"])
                    || ErpData.Int(args["FollowUpUserId"]) > 0 && ErpData.Int(f["UserId"]) != ErpData.Int(args["FollowUpUserId"]))
                {
                    continue;
                }
                JObject item = new JObject();
                item["HouseFollowUpId"] = f["HouseFollowUpId"];
                item["CompanyId"] = f["CompanyId"];
                item["StoreId"] = f["StoreId"];
                item["HouseId"] = f["HouseId"];
                item["UserId"] = f["UserId"];
                item["Type"] = ErpData.Int(f["FollowUpType"]).ToString();
                item["Content"] = f["Content"];
                item["Time"] = f["Time"];
                JObject house = FindHouse(call, ErpData.Int(f["HouseId"]));
                if (house != null && ErpData.Bool(args["LoadHouseData"]))
                {
                    item["HouseData"] = new JObject(new JProperty("AreaName", house["HouseData"]["AreaName"]), new JProperty("BuildingNO", house["BuildingNO"]),
                        new JProperty("BuildingUnit", house["BuildingUnit"]), new JProperty("BuildingDoorplate", house["BuildingDoorplate"]));
                }
                rows.Add(item);
            }
            rows.Reverse();
            call.Data("List", new JArray(Page(call, rows, ErpData.Int(args["PageSize"]), ErpData.Int(args["PageIndex"])).ToArray()));
        }
    }
}
