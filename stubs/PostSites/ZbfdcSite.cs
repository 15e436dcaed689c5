// The stand-in for agent.zbfdc.com.cn (the agents' JSON API: captcha login, community search,
// adding and deleting listings) and www.zbfdc.com.cn (picture upload, listing pages).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;

namespace PostSites
{
    public class ZbfdcSite
    {
        private readonly JavaScriptSerializer _json = new JavaScriptSerializer();
        private readonly Dictionary<string, int> _communities = new Dictionary<string, int>();
        private readonly Dictionary<int, SiteHouse> _houses = new Dictionary<int, SiteHouse>();
        private readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();
        private int _nextId = 100;

        public void Answer(Exchange x)
        {
            string path = x.Path;
            if (x.Host == "www.zbfdc.com.cn")
            {
                if (path == "/file/upload" && x.Method == "POST")
                {
                    Multipart file = x.File;
                    if (file == null)
                    {
                        x.Json("{\"urls\":[]}");
                        return;
                    }
                    string code = "f" + (_files.Count + 1);
                    _files[code] = file.Data;
                    x.Json("{\"urls\":[{\"code\":\"" + code + "\",\"ext\":\"jpg\"}]}");
                }
                else if (path.StartsWith("/file/") && _files.ContainsKey(Name(path)))
                {
                    x.Write("image/jpeg", _files[Name(path)]);
                }
                else if (path.StartsWith("/web/house/details/"))
                {
                    SiteHouse house;
                    if (_houses.TryGetValue(Number(path), out house))
                    {
                        StringBuilder images = new StringBuilder();
                        foreach (string image in house.Images)
                        {
                            images.Append("<img src=\"/file/" + image + ".jpg\">");
                        }
                        x.Html("<h1>" + HttpUtility.HtmlEncode(house.Title) + "</h1><p>" + HttpUtility.HtmlEncode(house.Description) + "</p>" + images);
                    }
                    else
                    {
                        x.NotFound();
                    }
                }
                else
                {
                    x.NotFound();
                }
                return;
            }
            switch (path)
            {
                case "/erp/logon":
                    // The login page starts the visitor's session.
                    x.Session.UserName = null;
                    x.Html("<div id=\"app\">经纪人登录</div>");
                    return;
                case "/erp/api/account/imgcode":
                    x.Write("image/png", Captcha.Next(x));
                    return;
                case "/erp/api/account/login":
                    Login(x);
                    return;
                case "/erp/api/account/baseinfo":
                    x.Json(x.Session.UserName == null ? "{\"success\":false,\"msg\":\"请先登录\"}"
                        : "{\"success\":true,\"data\":{\"loginNo\":" + _json.Serialize(x.Session.UserName) + "}}");
                    return;
                case "/erp/page/house/list/create":
                    x.Html(x.Session.UserName == null ? "<div>请先登录</div>" : "<div id=\"app\">新增房源</div>");
                    return;
            }
            if (x.Session.UserName == null)
            {
                x.Json("{\"success\":false,\"msg\":\"请先登录\"}");
                return;
            }
            if (path == "/erp/api/community/search")
            {
                string keyword = (x.Query["keyword"] ?? string.Empty).Trim();
                if (keyword.Length == 0)
                {
                    x.Json("{\"success\":true,\"data\":[]}");
                    return;
                }
                int id;
                if (!_communities.TryGetValue(keyword, out id))
                {
                    id = _communities.Count + 1;
                    _communities[keyword] = id;
                }
                x.Json("{\"success\":true,\"data\":[{\"id\":" + id + ",\"name\":" + _json.Serialize(keyword) + "}]}");
            }
            else if (path == "/erp/api/house/add" && x.Method == "POST")
            {
                Dictionary<string, object> obj = _json.DeserializeObject(x.BodyText) as Dictionary<string, object>;
                if (obj == null || !obj.ContainsKey("title") || !obj.ContainsKey("communityId"))
                {
                    x.Json("{\"success\":false,\"msg\":\"房源信息不完整\"}");
                    return;
                }
                SiteHouse house = new SiteHouse();
                house.Id = _nextId++;
                house.Owner = x.Session.UserName;
                house.Title = Convert.ToString(obj["title"]);
                house.Description = obj.ContainsKey("desc") ? Convert.ToString(obj["desc"]) : string.Empty;
                foreach (KeyValuePair<string, object> item in obj)
                {
                    if (item.Value is IList)
                    {
                        foreach (object image in (IList)item.Value)
                        {
                            Dictionary<string, object> dict = image as Dictionary<string, object>;
                            if (dict != null && dict.ContainsKey("code"))
                            {
                                house.Images.Add(Convert.ToString(dict["code"]));
                            }
                        }
                    }
                    else
                    {
                        house.Fields[item.Key] = Convert.ToString(item.Value);
                    }
                }
                house.PostTime = DateTime.Now;
                house.RefreshTime = house.PostTime;
                _houses[house.Id] = house;
                x.Json("{\"success\":true,\"data\":{\"id\":" + house.Id + ",\"title\":" + _json.Serialize(house.Title) + "}}");
            }
            else if (path == "/erp/api/house/operation")
            {
                // {"status":S,"id":ID} sets the listing's status; the poster sends it as a form field.
                Dictionary<string, object> obj = _json.DeserializeObject(x.Form["aa"] ?? x.BodyText) as Dictionary<string, object>;
                SiteHouse house;
                if (obj != null && obj.ContainsKey("id") && _houses.TryGetValue(Convert.ToInt32(obj["id"]), out house) && house.Owner == x.Session.UserName)
                {
                    house.Fields["status"] = Convert.ToString(obj["status"]);
                    x.Json("{\"success\":true}");
                }
                else
                {
                    x.Json("{\"success\":false,\"msg\":\"房源不存在\"}");
                }
            }
            else if (path.StartsWith("/erp/api/house/delete/"))
            {
                SiteHouse house;
                if (_houses.TryGetValue(Number(path), out house) && house.Owner == x.Session.UserName)
                {
                    _houses.Remove(house.Id);
                    x.Json("{\"success\":true}");
                }
                else
                {
                    x.Json("{\"success\":false,\"msg\":\"房源不存在\"}");
                }
            }
            else
            {
                x.NotFound();
            }
        }

        private void Login(Exchange x)
        {
            Dictionary<string, object> obj = _json.DeserializeObject(x.BodyText) as Dictionary<string, object>;
            string user = obj == null || !obj.ContainsKey("loginNo") ? string.Empty : Convert.ToString(obj["loginNo"]);
            string password = obj == null || !obj.ContainsKey("password") ? string.Empty : Convert.ToString(obj["password"]);
            string code = obj == null || !obj.ContainsKey("imgAuthCode") ? string.Empty : Convert.ToString(obj["imgAuthCode"]);
            if (!Captcha.Check(x, code))
            {
                x.Json("{\"success\":false,\"msg\":\"验证码错误\"}");
            }
            else if (!Program.CheckAccount("zbfdc", user, password))
            {
                x.Json("{\"success\":false,\"msg\":\"账号或密码错误\"}");
            }
            else
            {
                x.Session.UserName = user;
                x.Json("{\"success\":true,\"msg\":\"\"}");
            }
        }

        private static string Name(string path)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            int dot = name.IndexOf('.');
            return dot < 0 ? name : name.Substring(0, dot);
        }

        private static int Number(string path)
        {
            Match m = Regex.Match(path, @"(\d+)(?!.*\d)");
            return m.Success ? int.Parse(m.Groups[1].Value) : -1;
        }
    }
}
