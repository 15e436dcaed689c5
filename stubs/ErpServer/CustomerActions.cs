// Part of the company-server stand-in: customers (CustomerInfo rows) and the follow-ups written on
// houses and customers, with the counts and stages they update.
using System;
using System.Collections.Generic;
using Evsaria.House.Erp.Common;
using Newtonsoft.Json.Linq;

namespace ErpServer
{
    public partial class ErpHandler
    {
        private void RegisterCustomer()
        {
            _poolActions["Customer_Update"] = CustomerUpdate;
            _poolActions["Customer_Get"] = c => c.Data("Info", FindRow(c, "Customers", "CustomerId", c.Int("CustomerId")));
            _poolActions["Customer_GetList"] = CustomerGetList;
            _poolActions["Customer_Delete"] = c => CustomerSet(c, r => r.Remove());
            _poolActions["Customer_Migrate"] = CustomerMigrate;
            _poolActions["Customer_UpdatePubPriv"] = c => CustomerSet(c, r => r["PubPrivStatus"] = c.Int("PubPrivStatus"));
            _poolActions["Customer_UpdateStatus"] = c => CustomerSet(c, r => r["Status"] = c.Int("CustomerStatus"));
            _poolActions["Customer_Attention"] = c => Attention(c, "Customer", ErpData.Bool(c.Req["IsAttention"]), c.IntList("List"));
            _poolActions["Customer_GetSimpleList"] = CustomerGetSimpleList;
            _poolActions["FollowUp_Add"] = FollowUpAdd;
            _poolActions["FollowUp_GetList"] = FollowUpGetList;
            _poolActions["FollowUp_GroupByCustomer_GetList"] = FollowUpGroupByCustomer;

            _permissions["Customer_Migrate"] = "B002";
            _permissions["Customer_UpdatePubPriv"] = "B009";
        }

        /// <summary>
        /// A row of a company table by id; UnExists when there is none.
        /// </summary>
        private static JObject FindRow(ErpCall call, string table, string idField, int id)
        {
            JObject row = ErpData.Find(ErpData.Table(call.Company, table), idField, id);
            if (row == null)
            {
                call.Code(ErpCodeEnum.UnExists);
            }
            return row;
        }

        private static void CustomerSet(ErpCall call, Action<JObject> change)
        {
            foreach (int id in call.IntList("List"))
            {
                JObject row = ErpData.Find(ErpData.Table(call.Company, "Customers"), "CustomerId", id);
                if (row != null)
                {
                    change(row);
                }
            }
        }

        private void CustomerUpdate(ErpCall call)
        {
            JObject info = call.Req["Info"] as JObject;
            if (info == null || string.IsNullOrEmpty(ErpData.Str(info["CustomerName"])))
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            info = (JObject)info.DeepClone();
            JArray table = ErpData.Table(call.Company, "Customers");
            int id = ErpData.Int(info["CustomerId"]);
            if (id == 0)
            {
                id = ErpData.NextId(call.Company, "Customer");
                info["CustomerId"] = id;
                info["AddTime"] = DateTime.Now;
                info["CreateUserId"] = call.UserId;
                if (ErpData.Int(info["UserId"]) == 0)
                {
                    info["UserId"] = call.UserId;
                }
                if (ErpData.Int(info["StoreId"]) == 0)
                {
                    info["StoreId"] = call.Member["StoreId"];
                }
                JObject stat = new JObject();
                stat["FollowUpLastTime"] = DateTime.Now;
                stat["FollowUpCount"] = 0;
                stat["StageType"] = 0;
                stat["PrivToPubTime"] = DateTime.Now.AddDays(ErpData.Int(call.Company["Config"]["PrivateToPublicIntervalDays"]));
                info["Statistics"] = stat;
            }
            else
            {
                JObject old = FindRow(call, "Customers", "CustomerId", id);
                if (old == null)
                {
                    return;
                }
                if (ErpData.Int(old["UserId"]) != call.UserId && !HasPermission(call, "B006"))
                {
                    call.Code(ErpCodeEnum.Forbidden);
                    return;
                }
                info["Statistics"] = old["Statistics"];
                info["AddTime"] = old["AddTime"];
                old.Remove();
            }
            info["CompanyId"] = call.CompanyId;
            table.Add(info);
            call.Data("Info", info);
        }

        /// <summary>
        /// Customer_GetList_Resp (JSON) for Customer_GetList_Req, newest first.
        /// </summary>
        private static void CustomerGetList(ErpCall call)
        {
            JObject req = call.Req["Info"] as JObject ?? new JObject();
            List<JObject> rows = new List<JObject>();
            foreach (JObject row in ErpData.Table(call.Company, "Customers"))
            {
                JObject r = row["Require"] as JObject ?? new JObject();
                if (ErpData.Int(row["SpiderType"]) != ErpData.Int(req["SpiderType"])
                    || ErpData.Int(req["CustomerId"]) > 0 && ErpData.Int(row["CustomerId"]) != ErpData.Int(req["CustomerId"])
                    || ErpData.Int(req["UserId"]) > 0 && ErpData.Int(row["UserId"]) != ErpData.Int(req["UserId"])
                    || ErpData.Int(req["PubPrivStatus"]) >= 0 && req["PubPrivStatus"] != null && ErpData.Int(row["PubPrivStatus"]) != ErpData.Int(req["PubPrivStatus"])
                    || !Contains(row["CustomerName"], req["CustomerName"])
                    || !Contains(row["CustomerTel"], req["CustomerTel"])
                    || !Contains(r["AreaName"], req["AreaName"])
                    || ErpData.Bool(req["IsAttention"]) && !IsAttention(call, "Customer", ErpData.Int(row["CustomerId"])))
                {
                    continue;
                }
                rows.Add(row);
            }
            rows.Reverse();
            List<JObject> page = Page(call, rows, ErpData.Int(req["PageSize"]), ErpData.Int(req["PageIndex"]));
            JObject resp = new JObject();
            resp["DataCount"] = rows.Count;
            resp["PageCount"] = call.Resp.GetDataInt("PageCount");
            resp["DataList"] = new JArray(page.ToArray());
            call.Data("Info", resp);
        }

        private void CustomerMigrate(ErpCall call)
        {
            JObject member = FindMember(call.Company, call.Int("ToUserId"));
            if (member == null || ErpData.Int(member["Status"]) != (int)CompanyUserStatusEnum.Active)
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            CustomerSet(call, r =>
            {
                r["UserId"] = call.Int("ToUserId");
                r["StoreId"] = call.Int("ToStoreId") > 0 ? call.Int("ToStoreId") : ErpData.Int(member["StoreId"]);
            });
        }

        private static void CustomerGetSimpleList(ErpCall call)
        {
            JArray list = new JArray();
            foreach (int id in call.IntList("IdList"))
            {
                JObject row = ErpData.Find(ErpData.Table(call.Company, "Customers"), "CustomerId", id);
                if (row != null)
                {
                    list.Add(new JObject(new JProperty("CustomerId", id), new JProperty("CustomerName", row["CustomerName"]),
                        new JProperty("SpiderType", row["SpiderType"]), new JProperty("UserId", row["UserId"])));
                }
            }
            call.Data("List", list);
        }

        /// <summary>
        /// Writes a follow-up on its house or customer and on every house/customer linked to it;
        /// each one's follow-up count and last time go up, a status given (>= 0) is set, and a
        /// customer's stage moves up to the stage of the follow-up type (reserve, take-look ...).
        /// </summary>
        private void FollowUpAdd(ErpCall call)
        {
            int sourceType = call.Int("SourceType");
            int followUpType = call.Int("FollowUpType");
            string content = call.Str("Content");
            if (string.IsNullOrEmpty(content) || followUpType < 0)
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            List<int> houses = new List<int>();
            List<int> customers = new List<int>();
            if (sourceType == 0)
            {
                houses.Add(call.Int("HouseId"));
                customers.AddRange(DicKeys(call.Req["CustomerDic"]));
            }
            else
            {
                customers.Add(call.Int("CustomerId"));
                houses.AddRange(DicKeys(call.Req["HouseDic"]));
            }
            DateTime now = DateTime.Now;
            foreach (int houseId in houses)
            {
                JObject house = FindHouse(call, houseId);
                if (house == null)
                {
                    call.Code(ErpCodeEnum.UnExists);
                    return;
                }
                house["FollowUpCount"] = ErpData.Int(house["FollowUpCount"]) + 1;
                house["FollowUpLastTime"] = now;
                if (sourceType == 0 && call.Int("HouseStatus") >= 0)
                {
                    house["HouseStatus"] = call.Int("HouseStatus");
                }
            }
            foreach (int customerId in customers)
            {
                JObject customer = FindRow(call, "Customers", "CustomerId", customerId);
                if (customer == null)
                {
                    return;
                }
                JObject stat = customer["Statistics"] as JObject ?? new JObject();
                stat["FollowUpCount"] = ErpData.Int(stat["FollowUpCount"]) + 1;
                stat["FollowUpLastTime"] = now;
                stat["FollowUpLastContent"] = content;
                int stage = StageOf(followUpType);
                if (stage > ErpData.Int(stat["StageType"]))
                {
                    stat["StageType"] = stage;
                }
                if (followUpType == 6)
                {
                    stat["TakeLookCount"] = ErpData.Int(stat["TakeLookCount"]) + 1;
                    stat["TakeLookHouseCount"] = ErpData.Int(stat["TakeLookHouseCount"]) + Math.Max(houses.Count, 1);
                }
                customer["Statistics"] = stat;
                if (sourceType == 1 && call.Int("CustomerStatus") >= 0)
                {
                    customer["Status"] = call.Int("CustomerStatus");
                }
            }
            JArray table = ErpData.Table(call.Company, "FollowUps");
            List<int> sources = sourceType == 0 ? houses : customers;
            List<int> links = sourceType == 0 ? customers : houses;
            if (links.Count == 0)
            {
                links.Add(0);
            }
            foreach (int link in links)
            {
                JObject f = new JObject();
                f["HouseFollowUpId"] = ErpData.NextId(call.Company, "FollowUp");
                f["CompanyId"] = call.CompanyId;
                f["StoreId"] = call.Member["StoreId"];
                f["UserId"] = call.UserId;
                f["SourceType"] = sourceType;
                f["HouseId"] = sourceType == 0 ? sources[0] : link;
                f["CustomerId"] = sourceType == 1 ? sources[0] : link;
                f["FollowUpType"] = followUpType;
                f["Content"] = content;
                f["SysHouseContent"] = string.Empty;
                f["SysCustomerContent"] = string.Empty;
                f["Time"] = now;
                table.Add(f);
            }
        }

        private static List<int> DicKeys(JToken dic)
        {
            List<int> ids = new List<int>();
            JObject obj = dic as JObject;
            if (obj != null)
            {
                foreach (JProperty p in obj.Properties())
                {
                    int id;
                    if (int.TryParse(p.Name, out id))
                    {
                        ids.Add(id);
                    }
                }
            }
            return ids;
        }

        /// <summary>
        /// The customer stage (CustomerStageTypeEnum) a follow-up type reaches.
        /// </summary>
        private static int StageOf(int followUpType)
        {
            switch (followUpType)
            {
                case 5: return 5;
                case 6: return 10;
                case 7: return 15;
                case 8: return 20;
                default: return 0;
            }
        }

        /// <summary>
        /// FollowUp_GetList_Resp: the follow-ups of the source type asked for, newest first, with
        /// the house's address when the source is a house.
        /// </summary>
        private static void FollowUpGetList(ErpCall call)
        {
            JObject req = call.Req["Info"] as JObject ?? new JObject();
            int sourceType = ErpData.Int(req["SourceType"]);
            List<JObject> rows = new List<JObject>();
            foreach (JObject f in ErpData.Table(call.Company, "FollowUps"))
            {
                if (ErpData.Int(f["SourceType"]) != sourceType
                    || ErpData.Int(req["HouseId"]) > 0 && ErpData.Int(f["HouseId"]) != ErpData.Int(req["HouseId"])
                    || ErpData.Int(req["CustomerId"]) > 0 && ErpData.Int(f["CustomerId"]) != ErpData.Int(req["CustomerId"])
                    || ErpData.Int(req["StoreId"]) > 0 && ErpData.Int(f["StoreId"]) != ErpData.Int(req["StoreId"])
                    || ErpData.Int(req["FollowUpUserId"]) > 0 && ErpData.Int(f["UserId"]) != ErpData.Int(req["FollowUpUserId"])
                    || ErpData.Date(req["FollowUpTimeBegin"]) > Partner.Common.ConvertUtils.MinDateTime && ErpData.Date(f["Time"]) < ErpData.Date(req["FollowUpTimeBegin"])
                    || ErpData.Date(req["FollowUpTimeEnd"]) > Partner.Common.ConvertUtils.MinDateTime && ErpData.Date(f["Time"]) > ErpData.Date(req["FollowUpTimeEnd"]))
                {
                    continue;
                }
                rows.Add(f);
            }
            rows.Reverse();
            List<JObject> page = Page(call, rows, ErpData.Int(req["PageSize"]), ErpData.Int(req["PageIndex"]));
            JArray list = new JArray();
            foreach (JObject f in page)
            {
                JObject item = new JObject();
                item["FollowUpInfo"] = f;
                JObject house = FindHouse(call, ErpData.Int(f["HouseId"]));
                if (house != null)
                {
                    item["AreaName"] = house["HouseData"]["AreaName"];
                    item["BuildingNO"] = house["BuildingNO"];
                    item["BuildingUnit"] = house["BuildingUnit"];
                    item["BuildingDoorplate"] = house["BuildingDoorplate"];
                }
                list.Add(item);
            }
            JObject resp = new JObject();
            resp[sourceType == 0 ? "FollowUpHouseList" : "FollowUpCustomerList"] = list;
            resp["DataCount"] = rows.Count;
            resp["PageCount"] = call.Resp.GetDataInt("PageCount");
            call.Data("Info", resp);
        }

        /// <summary>
        /// A customer's follow-ups that name a house, one row per house: how often it was taken to
        /// see it and when last.
        /// </summary>
        private static void FollowUpGroupByCustomer(ErpCall call)
        {
            int customerId = call.Int("CustomerId");
            Dictionary<int, JObject> byHouse = new Dictionary<int, JObject>();
            JArray list = new JArray();
            foreach (JObject f in ErpData.Table(call.Company, "FollowUps"))
            {
                int houseId = ErpData.Int(f["HouseId"]);
                if (ErpData.Int(f["CustomerId"]) != customerId || houseId == 0)
                {
                    continue;
                }
                JObject item;
                if (!byHouse.TryGetValue(houseId, out item))
                {
                    item = new JObject();
                    item["HouseId"] = houseId;
                    JObject house = FindHouse(call, houseId);
                    item["AreaName"] = house == null ? string.Empty : house["HouseData"]["AreaName"];
                    item["FollowUpCount"] = 0;
                    item["TakeLookCount"] = 0;
                    byHouse[houseId] = item;
                    list.Add(item);
                }
                item["FollowUpCount"] = ErpData.Int(item["FollowUpCount"]) + 1;
                if (ErpData.Int(f["FollowUpType"]) == 6)
                {
                    item["TakeLookCount"] = ErpData.Int(item["TakeLookCount"]) + 1;
                }
                item["LastTime"] = f["Time"];
            }
            call.Data("List", list);
        }
    }
}
