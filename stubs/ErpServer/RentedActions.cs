// Part of the company-server stand-in: let houses (the company's rent houses with their let items),
// the rent each item is due, and the statistics of both.
using System;
using System.Collections.Generic;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Rented;
using Newtonsoft.Json.Linq;

namespace ErpServer
{
    public partial class ErpHandler
    {
        private void RegisterRented()
        {
            _poolActions["Rented_GetStatistics"] = RentedGetStatistics;
            _poolActions["rented_house_get"] = c => c.Data("Info", RentedHouseRow(c, FindHouse(c, c.Int("HouseId"))));
            _poolActions["rented_house_getlist"] = RentedHouseGetList;
            _poolActions["rented_house_update"] = RentedHouseUpdate;
            _poolActions["rented_item_get"] = c => c.Data("Info", FindItem(c, c.Int("ItemId")));
            _poolActions["rented_item_getlist"] = c => c.Data("List", Rows(c, "RentedItems", "HouseId", c.Int("HouseId")));
            _poolActions["rented_item_getlist1"] = RentedItemGetList1;
            _poolActions["rented_item_update"] = RentedItemUpdate;
            _poolActions["rented_item_delete"] = RentedItemDelete;
            _poolActions["rented_itemcharge_getlist"] = c => c.Data("List", Charges(FindItem(c, c.Int("ItemId"))));
            _poolActions["rented_itemcharge_getlist1"] = RentedItemChargeGetList1;
            _poolActions["rented_itemcharge_update"] = RentedItemChargeUpdate;
            _poolActions["rented_importfrompersonal"] = RentedImportFromPersonal;
        }

        private static JObject FindItem(ErpCall call, int itemId)
        {
            return FindRow(call, "RentedItems", "ItemId", itemId);
        }

        private static JArray Charges(JObject item)
        {
            return item == null ? new JArray() : (item["ItemChargeList"] as JArray ?? new JArray());
        }

        /// <summary>
        /// A rent house as RentedHouse: the house, its let items and whether it is fully let.
        /// </summary>
        private static JObject RentedHouseRow(ErpCall call, JObject house)
        {
            if (house == null)
            {
                call.Code(ErpCodeEnum.UnExists);
                return null;
            }
            int houseId = HouseId(house);
            JObject extra = ErpData.Find(ErpData.Table(call.Company, "RentedHouses"), "HouseId", houseId);
            JObject row = new JObject();
            row["CompanyId"] = call.CompanyId;
            row["HouseId"] = houseId;
            row["ItemCount"] = Rows(call, "RentedItems", "HouseId", houseId).Count;
            row["IsRentedFull"] = extra != null && ErpData.Bool(extra["IsRentedFull"]);
            row["Remarks"] = extra == null ? string.Empty : extra["Remarks"];
            row["CompanyHouseData"] = house;
            return row;
        }

        private static void RentedHouseGetList(ErpCall call)
        {
            JObject req = call.Req["Info"] as JObject ?? new JObject();
            req["HouseDataType"] = (int)HouseClient.HouseDataType.Rent;
            List<JObject> rows = new List<JObject>();
            foreach (JObject house in FindHouses(call, req))
            {
                JObject row = RentedHouseRow(call, house);
                int full = ErpData.Int(req["IsRentedFull"]);
                if (req["IsRentedFull"] == null || full < 0 || ErpData.Bool(row["IsRentedFull"]) == (full == 1))
                {
                    rows.Add(row);
                }
            }
            rows.Reverse();
            List<JObject> page = Page(call, rows, ErpData.Int(req["PageSize"]), ErpData.Int(req["PageIndex"]));
            Rent_House_GetList_Resp resp = new Rent_House_GetList_Resp();
            resp.DataCount = rows.Count;
            resp.PageCount = call.Resp.GetDataInt("PageCount");
            resp.DataList = new List<RentedHouse>();
            foreach (JObject row in page)
            {
                resp.DataList.Add(row.ToObject<RentedHouse>());
            }
            AnswerInfo(call, resp);
        }

        private static void RentedHouseUpdate(ErpCall call)
        {
            JObject info = call.Req["Info"] as JObject;
            if (info == null || FindHouse(call, ErpData.Int(info["HouseId"])) == null)
            {
                call.Code(ErpCodeEnum.UnExists);
                return;
            }
            JArray table = ErpData.Table(call.Company, "RentedHouses");
            JObject extra = ErpData.Find(table, "HouseId", ErpData.Int(info["HouseId"]));
            if (extra == null)
            {
                extra = new JObject(new JProperty("HouseId", ErpData.Int(info["HouseId"])));
                table.Add(extra);
            }
            extra["IsRentedFull"] = ErpData.Bool(info["IsRentedFull"]);
            extra["Remarks"] = ErpData.Str(info["Remarks"]);
        }

        /// <summary>
        /// Adds a let item (with its rent due dates: one every PayCycleOfMonth months over RentMonths)
        /// or changes one, keeping the rents already taken.
        /// </summary>
        private static void RentedItemUpdate(ErpCall call)
        {
            JObject info = call.Req["Info"] as JObject;
            if (info == null || FindHouse(call, ErpData.Int(info["HouseId"])) == null || ErpData.Int(info["RentMonths"]) < 1)
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            info = (JObject)info.DeepClone();
            int itemId = ErpData.Int(info["ItemId"]);
            JObject old = null;
            if (itemId == 0)
            {
                itemId = ErpData.NextId(call.Company, "RentedItem");
                info["ItemId"] = itemId;
                info["AddTime"] = DateTime.Now;
            }
            else
            {
                old = FindItem(call, itemId);
                if (old == null)
                {
                    return;
                }
                info["AddTime"] = old["AddTime"];
                old.Remove();
            }
            info["CompanyId"] = call.CompanyId;
            int cycle = Math.Max(1, ErpData.Int(info["PayCycleOfMonth"]));
            int months = ErpData.Int(info["RentMonths"]);
            DateTime start = ErpData.Date(info["StartTime"]);
            info["EndTime"] = start.AddMonths(months);
            JArray oldCharges = Charges(old);
            JArray charges = new JArray();
            for (int i = 0; i * cycle < months; i++)
            {
                JObject charge = new JObject();
                charge["CompanyId"] = call.CompanyId;
                charge["HouseId"] = info["HouseId"];
                charge["ItemId"] = itemId;
                charge["ChargeIndex"] = i;
                charge["ChargeTime"] = start.AddMonths(i * cycle);
                charge["IsCharge"] = i < oldCharges.Count && ErpData.Bool(oldCharges[i]["IsCharge"]);
                charges.Add(charge);
            }
            info["ChargeCount"] = charges.Count;
            info["ItemChargeList"] = charges;
            ErpData.Table(call.Company, "RentedItems").Add(info);
            call.Data("Info", info);
        }

        private static void RentedItemDelete(ErpCall call)
        {
            JObject item = FindItem(call, call.Int("ItemId"));
            if (item != null)
            {
                item.Remove();
            }
        }

        /// <summary>
        /// Let items ending between EndTime_B and EndTime_E, soonest first.
        /// </summary>
        private static void RentedItemGetList1(ErpCall call)
        {
            List<JObject> rows = new List<JObject>();
            foreach (JObject item in ErpData.Table(call.Company, "RentedItems"))
            {
                if ((call.Int("HouseId") == 0 || ErpData.Int(item["HouseId"]) == call.Int("HouseId"))
                    && InRange(item["EndTime"], call.Req["EndTime_B"], call.Req["EndTime_E"]))
                {
                    rows.Add(item);
                }
            }
            Order(call, rows, "EndTime_a");
            PagedList(call, rows);
        }

        /// <summary>
        /// Rents due between ChargeTime_B and ChargeTime_E (IsCharge -1/0/1: any, not taken, taken).
        /// </summary>
        private static void RentedItemChargeGetList1(ErpCall call)
        {
            List<JObject> rows = new List<JObject>();
            foreach (JObject item in ErpData.Table(call.Company, "RentedItems"))
            {
                foreach (JObject charge in Charges(item))
                {
                    int isCharge = call.Req["IsCharge"] == null ? -1 : call.Int("IsCharge");
                    if (InRange(charge["ChargeTime"], call.Req["ChargeTime_B"], call.Req["ChargeTime_E"])
                        && (isCharge < 0 || ErpData.Bool(charge["IsCharge"]) == (isCharge == 1)))
                    {
                        JObject row = (JObject)charge.DeepClone();
                        row["ItemName"] = item["ItemName"];
                        row["TenantsName"] = item["TenantsName"];
                        row["RentPrice"] = item["RentPrice"];
                        row["PayCycleOfMonth"] = item["PayCycleOfMonth"];
                        rows.Add(row);
                    }
                }
            }
            Order(call, rows, "ChargeTime_a");
            PagedList(call, rows);
        }

        /// <summary>
        /// Update "charge" marks the listed rents taken, anything else marks them not taken.
        /// </summary>
        private static void RentedItemChargeUpdate(ErpCall call)
        {
            JArray list = call.Req["List"] as JArray;
            if (list == null)
            {
                call.Code(ErpCodeEnum.BadRequest);
                return;
            }
            foreach (JObject c in list)
            {
                foreach (JObject charge in Charges(ErpData.Find(ErpData.Table(call.Company, "RentedItems"), "ItemId", ErpData.Int(c["ItemId"]))))
                {
                    if (ErpData.Int(charge["ChargeIndex"]) == ErpData.Int(c["ChargeIndex"]))
                    {
                        charge["IsCharge"] = call.Str("Update") == "charge";
                    }
                }
            }
        }

        private static void RentedGetStatistics(ErpCall call)
        {
            DateTime today = DateTime.Today;
            JObject s = new JObject();
            s["CompanyId"] = call.CompanyId;
            int houses = 0;
            int full = 0;
            foreach (JObject house in Houses(call))
            {
                if (ErpData.Int(house["HouseData"]["DataType"]) == (int)HouseClient.HouseDataType.Rent && !ErpData.Bool(house["IsLogicDelete"]))
                {
                    houses++;
                    JObject extra = ErpData.Find(ErpData.Table(call.Company, "RentedHouses"), "HouseId", HouseId(house));
                    if (extra != null && ErpData.Bool(extra["IsRentedFull"]))
                    {
                        full++;
                    }
                }
            }
            int items = 0, renting = 0, expireToday = 0, expireWeek = 0, chargeToday = 0, chargeWeek = 0, unCharge = 0;
            foreach (JObject item in ErpData.Table(call.Company, "RentedItems"))
            {
                items++;
                DateTime end = ErpData.Date(item["EndTime"]);
                if (end >= today)
                {
                    renting++;
                }
                if (end.Date == today)
                {
                    expireToday++;
                }
                if (end.Date >= today && end.Date < today.AddDays(7))
                {
                    expireWeek++;
                }
                foreach (JObject charge in Charges(item))
                {
                    if (ErpData.Bool(charge["IsCharge"]))
                    {
                        continue;
                    }
                    DateTime due = ErpData.Date(charge["ChargeTime"]).Date;
                    if (due == today)
                    {
                        chargeToday++;
                    }
                    if (due >= today && due < today.AddDays(7))
                    {
                        chargeWeek++;
                    }
                    if (due <= today)
                    {
                        unCharge++;
                    }
                }
            }
            s["RentedHouse_Count"] = houses;
            s["RentedHouse_FullCount"] = full;
            s["RentedItem_Count"] = items;
            s["RentedItem_RentingCount"] = renting;
            s["RentedItem_ExpireTodayCount"] = expireToday;
            s["RentedItem_ExpireWithInWeekCount"] = expireWeek;
            s["Charge_TodayCount"] = chargeToday;
            s["Charge_WithInWeekCount"] = chargeWeek;
            s["Charge_UnChargeCount"] = unCharge;
            call.Data("Statistics", s);
        }

        /// <summary>
        /// Let items from the personal edition (a JSON list of items naming company rent houses).
        /// </summary>
        private static void RentedImportFromPersonal(ErpCall call)
        {
            JArray list = JArray.Parse(string.IsNullOrEmpty(call.Str("List")) ? "[]" : call.Str("List"));
            foreach (JObject item in list)
            {
                ErpCall one = new ErpCall();
                one.Req = new JObject(new JProperty("Info", item));
                one.Company = call.Company;
                one.Member = call.Member;
                one.UserId = call.UserId;
                one.Resp = call.Resp;
                item["ItemId"] = 0;
                RentedItemUpdate(one);
            }
        }
    }
}
