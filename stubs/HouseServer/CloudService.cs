// Part of the company-server stand-in (stubs/HouseServer): the cloud storage of houses
// (Handler/CloudHandler.ashx, for users whose SaveModel is 2, Net) and the 共享房源 page
// (Handler/ShareHouse.aspx). It keeps each user's houses and follow-ups as the protobuf bytes the
// client sent (in memory and in the file <settings>.cloud.xml beside the settings), numbers them,
// hands a house back to its owner, copies another user's house to the asker, marks houses for the
// owner's WeChat shop, and lists on the page the houses the other users keep.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace HouseServer
{
    public static class CloudService
    {
        private class Item
        {
            public string Kind;
            public int Id;
            public int UserId;
            public byte[] Body;
        }

        private static List<Item> _items;
        private static string _dataFile;

        /// <summary>
        /// Answers the cloud handler and the share page; false for any other path.
        /// </summary>
        public static bool Answer(HttpListenerContext context, string path, XmlElement settings)
        {
            if (path != "/handler/cloudhandler.ashx" && path != "/handler/sharehouse.aspx")
            {
                return false;
            }
            if (_items == null)
            {
                Load(settings);
            }
            // c = AES("userId=N&") of the program's credential; N must be an account.
            string c = context.Request.QueryString["c"];
            string text = RentedService.Decode(c, "YOUR_CREDENTIAL_KEY");
            int userId;
            if (!text.StartsWith("userId=") || !int.TryParse(text.Substring(7).TrimEnd('&'), out userId)
                || settings.SelectSingleNode("Account[@UserId='" + userId + "']") == null)
            {
                context.Response.StatusCode = 403;
                return true;
            }
            if (path == "/handler/sharehouse.aspx")
            {
                SharePage(context, userId, c);
                return true;
            }
            string o = context.Request.QueryString["o"];
            byte[] body = RentedService.ReadBody(context);
            List<ProtoField> args = ProtoWire.Read(body);
            MemoryStream result = new MemoryStream();
            Item house = Find("House", (int)ProtoWire.Int(args, 1), userId);
            if (o == "savehouse")
            {
                // HouseData{1 DbId, 4 UserId} -> HouseSaveResponse{1 Id}: a house of the user's keeps its number.
                int id = house != null ? house.Id : NextId();
                Store("House", id, userId, body);
                ProtoWire.WriteVarint(result, 1, id);
            }
            else if (o == "gethouse" && house != null)
            {
                // HouseIdList{1 Ids} -> HouseData: the user's own house.
                result.Write(house.Body, 0, house.Body.Length);
            }
            else if (o == "downtome")
            {
                // HouseIdList{1 Ids, 2 UserId, 3 DownIp} -> HouseData: a copy of that user's house, now the asker's.
                Item other = Find("House", (int)ProtoWire.Int(args, 1), (int)ProtoWire.Int(args, 2));
                if (other == null)
                {
                    context.Response.StatusCode = 404;
                    return true;
                }
                Item copy = Store("House", NextId(), userId, other.Body);
                ProtoWire.WriteVarint(result, 76, 0);
                copy.Body = Append(copy.Body, result.ToArray());
                result = new MemoryStream(copy.Body);
            }
            else if (o == "addwestore" || o == "removewestore")
            {
                // HouseIdList{1 Ids} -> HouseSaveResponse{1 Id}: HouseData 76 WeStore set on the user's houses named.
                int count = 0;
                foreach (ProtoField field in args)
                {
                    Item item = field.Number == 1 ? Find("House", (int)field.Value, userId) : null;
                    if (item != null)
                    {
                        MemoryStream flag = new MemoryStream();
                        ProtoWire.WriteVarint(flag, 76, o == "addwestore" ? 1 : 0);
                        item.Body = Append(item.Body, flag.ToArray());
                        count++;
                    }
                }
                ProtoWire.WriteVarint(result, 1, count);
            }
            else if (o == "savefollowup")
            {
                // HouseFollowUpAddArgs{1 HouseFollowUp{1 Id, 3 UserId}} -> HouseFollowUpAddResult{1 Code}.
                ProtoField followUp = ProtoWire.Last(args, 1);
                Store("FollowUp", NextId(), userId, followUp == null ? new byte[0] : followUp.Bytes);
                ProtoWire.WriteVarint(result, 1, 200);
            }
            else if (o == "getfollowup")
            {
                // HouseFollowUpSearchArgs{1 HouseId} -> HouseFollowUpSearchResult{1 Code, 2 List}: newest first.
                List<Item> list = _items.FindAll(i => i.Kind == "FollowUp" && i.UserId == userId && ProtoWire.Int(ProtoWire.Read(i.Body), 2) == ProtoWire.Int(args, 1));
                list.Sort((a, b) => ProtoWire.DateTime(ProtoWire.Read(b.Body), 6).CompareTo(ProtoWire.DateTime(ProtoWire.Read(a.Body), 6)) * 2 + b.Id.CompareTo(a.Id));
                ProtoWire.WriteVarint(result, 1, 200);
                foreach (Item item in list)
                {
                    ProtoWire.WriteBytes(result, 2, item.Body);
                }
            }
            else
            {
                context.Response.StatusCode = 404;
                return true;
            }
            Save();
            RentedService.Write(context, result);
            return true;
        }

        /// <summary>
        /// The page of the houses other users keep: each one's link selects it (txtHouseId_UserId =
        /// "houseId,userId,typeId"), and the import link (btnImport_client) asks the client to copy it.
        /// </summary>
        private static void SharePage(HttpListenerContext context, int userId, string c)
        {
            string url = "ShareHouse.aspx?c=" + Uri.EscapeDataString(c) + "&amp;ischeck=1&amp;sel=";
            string sel = context.Request.QueryString["sel"] ?? string.Empty;
            StringBuilder html = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>共享房源</title></head><body><h3>共享房源</h3><table border=\"1\"><tr><th>类型</th><th>小区</th><th>标题</th><th></th></tr>");
            foreach (Item item in _items)
            {
                if (item.Kind == "House" && item.UserId != userId)
                {
                    List<ProtoField> fields = ProtoWire.Read(item.Body);
                    string key = item.Id + "," + item.UserId + "," + ProtoWire.Int(fields, 5);
                    html.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td><a href=\"{3}{4}\">{5}</a></td></tr>", ProtoWire.Int(fields, 5) == 1 ? "出租" : "出售",
                        WebUtility.HtmlEncode(ProtoWire.String(fields, 9)), WebUtility.HtmlEncode(ProtoWire.String(fields, 7)), url, key, key == sel ? "已选择" : "选择");
                }
            }
            html.AppendFormat("</table><input type=\"hidden\" id=\"txtHouseId_UserId\" value=\"{0}\" /><input type=\"hidden\" id=\"txtDownIp\" value=\"{1}\" />"
                + "<p><a id=\"btnImport_client\" href=\"{2}{0}&amp;import=1\">导入到我的房源</a></p></body></html>", WebUtility.HtmlEncode(sel), context.Request.RemoteEndPoint.Address, url);
            byte[] data = Encoding.UTF8.GetBytes(html.ToString());
            context.Response.ContentType = "text/html; charset=utf-8";
            context.Response.OutputStream.Write(data, 0, data.Length);
        }

        private static Item Find(string kind, int id, int userId)
        {
            return _items.Find(i => i.Kind == kind && i.Id == id && i.UserId == userId);
        }

        private static int NextId()
        {
            int id = 0;
            foreach (Item item in _items)
            {
                id = Math.Max(id, item.Id);
            }
            return id + 1;
        }

        /// <summary>
        /// Keeps the record under its number (replacing the one there) with fields 1 (Id) and 3 or 4 (UserId) set.
        /// </summary>
        private static Item Store(string kind, int id, int userId, byte[] body)
        {
            MemoryStream own = new MemoryStream();
            ProtoWire.WriteVarint(own, 1, id);
            ProtoWire.WriteVarint(own, kind == "House" ? 4 : 3, userId);
            _items.RemoveAll(i => i.Kind == kind && i.Id == id);
            Item item = new Item();
            item.Kind = kind;
            item.Id = id;
            item.UserId = userId;
            item.Body = Append(body, own.ToArray());
            _items.Add(item);
            return item;
        }

        private static byte[] Append(byte[] a, byte[] b)
        {
            byte[] all = new byte[a.Length + b.Length];
            a.CopyTo(all, 0);
            b.CopyTo(all, a.Length);
            return all;
        }

        private static void Load(XmlElement settings)
        {
            _items = new List<Item>();
            _dataFile = Path.ChangeExtension(new Uri(settings.OwnerDocument.BaseURI).LocalPath, ".cloud.xml");
            if (File.Exists(_dataFile))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(_dataFile);
                foreach (XmlElement element in doc.DocumentElement.ChildNodes)
                {
                    Item item = new Item();
                    item.Kind = element.Name;
                    item.Id = int.Parse(element.GetAttribute("Id"));
                    item.UserId = int.Parse(element.GetAttribute("UserId"));
                    item.Body = Convert.FromBase64String(element.InnerText);
                    _items.Add(item);
                }
            }
        }

        private static void Save()
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("Cloud"));
            foreach (Item item in _items)
            {
                XmlElement element = doc.CreateElement(item.Kind);
                element.SetAttribute("Id", item.Id.ToString());
                element.SetAttribute("UserId", item.UserId.ToString());
                element.InnerText = Convert.ToBase64String(item.Body);
                doc.DocumentElement.AppendChild(element);
            }
            doc.Save(_dataFile);
        }
    }
}
