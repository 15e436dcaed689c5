// The stand-in for www.yes515.com and its city sites ({city}.yes515.com): the member login (broker
// accounts are marked "[经纪人]" in the member centre, other accounts are not), the sale and rent
// publishing forms, the area list, the picture upload, the broker's listing lists (search, refresh,
// delete) and the public listing pages. The session cookie is shared by all yes515.com hosts.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Web;

namespace PostSites
{
    public class Yes515Site
    {
        private static readonly string[] Zones = new string[] { "德城区", "陵城区", "经济开发区", "运河开发区" };
        private readonly Dictionary<int, SiteHouse> _houses = new Dictionary<int, SiteHouse>();
        private readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();
        private int _nextId = 3000;

        public void Answer(Exchange x)
        {
            string path = x.Path;
            if (path == "/tologin.html")
            {
                LoginPage(x, string.Empty);
                return;
            }
            if (path == "/login.html")
            {
                Login(x);
                return;
            }
            if (path.StartsWith("/upload/") && _files.ContainsKey(path))
            {
                x.Write("image/jpeg", _files[path]);
                return;
            }
            if (path.StartsWith("/esf/") || path.StartsWith("/zf/"))
            {
                Detail(x, path);
                return;
            }
            if (path == "/changearea.html")
            {
                int zone;
                int.TryParse(x.Form["zoneId"], out zone);
                StringBuilder areas = new StringBuilder();
                if (zone >= 1 && zone <= Zones.Length)
                {
                    string[] names = new string[] { "城区", "新区", "开发区" };
                    for (int i = 0; i < names.Length; i++)
                    {
                        areas.Append((i == 0 ? string.Empty : ",") + "{\"id\":\"" + (zone * 10 + i) + "\",\"name\":\"" + Zones[zone - 1] + names[i] + "\"}");
                    }
                }
                x.Json("[" + areas + "]");
                return;
            }
            Account account = x.Session.UserName == null ? null : Program.GetAccount("yes515", x.Session.UserName);
            if (account == null || !path.StartsWith("/member/") && path != "/duoupimg.html")
            {
                if (path.StartsWith("/member/") || path == "/duoupimg.html")
                {
                    LoginPage(x, string.Empty);
                }
                else
                {
                    x.NotFound();
                }
                return;
            }
            if (path == "/member/brokermember/index")
            {
                x.Html(Header() + "<div class=\"member\">" + HttpUtility.HtmlEncode(account.UserName) + (account.IsBroker ? " [经纪人]" : " [个人会员]") + "</div>");
            }
            else if (!account.IsBroker)
            {
                x.Html(Header() + "<ul><li class=\"release-tips-word\">您不是经纪人，不能发布房源</li></ul>");
            }
            else if (path == "/duoupimg.html" && x.Method == "POST")
            {
                Multipart file = x.File;
                if (file == null)
                {
                    x.Write("text/plain", "0");
                    return;
                }
                string name = "/upload/" + (_files.Count + 1) + ".jpg";
                _files[name] = file.Data;
                x.Write("text/plain", (_files.Count) + "," + name);
            }
            else if (path == "/member/brokermember/fabuesf" || path == "/member/brokermember/zfrent")
            {
                x.Html(Header() + PublishForm(path.EndsWith("zfrent")));
            }
            else if (path == "/member/brokermember/saveesf" || path == "/member/brokermember/saverent")
            {
                Add(x, path.EndsWith("saverent"));
            }
            else if (path == "/member/brokermember/mamagersale" || path == "/member/brokermember/managerent")
            {
                Manage(x, path.EndsWith("managerent"));
            }
            else
            {
                x.NotFound();
            }
        }

        private static string Header()
        {
            return "<div class=\"top\"><form action=\"/search.html\" method=\"get\"><input type=\"text\" name=\"kw\"><input type=\"submit\" value=\"搜索\"></form></div>";
        }

        private static void LoginPage(Exchange x, string message)
        {
            x.Write("text/html", "<html><head><meta charset=\"utf-8\"><title>用户登录</title></head><body>"
                + "<form name=\"login\" method=\"post\" action=\"/login.html?cosup=true\">"
                + "<p>用户名：<input type=\"text\" name=\"userName\" value=\"\"></p>"
                + "<p>密码：<input type=\"password\" name=\"userPass\" value=\"\"></p>"
                + "<p><input type=\"checkbox\" name=\"cosup\" value=\"true\">下次自动登录</p>"
                + "<p class=\"login-cue\">" + HttpUtility.HtmlEncode(message) + "</p>"
                + "<input type=\"submit\" value=\"登录\"></form></body></html>");
        }

        private static void Login(Exchange x)
        {
            NameValueCollection form = x.Form;
            if (!Program.CheckAccount("yes515", form["userName"], form["userPass"]))
            {
                x.Session.UserName = null;
                LoginPage(x, "用户名或密码错误");
                return;
            }
            x.Session.UserName = form["userName"];
            x.Write("text/html", "<html><head><meta http-equiv=\"refresh\" content=\"0;URL=/member/brokermember/index\"></head><body>登录成功</body></html>");
        }

        private static string Options(params string[] texts)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string text in texts)
            {
                sb.Append("<option value=\"" + text + "\">" + text + "</option>");
            }
            return sb.ToString();
        }

        private static string Row(string label, string fields)
        {
            return "<p class=\"s-p-tag\">" + label + "：" + fields + "</p>";
        }

        private static string PublishForm(bool rent)
        {
            string counts = Options("0", "1", "2", "3", "4", "5", "6");
            StringBuilder rows = new StringBuilder();
            rows.Append(Row("类别", "<select name=\"house.type\">" + Options("普通住宅", "公寓", "别墅", "商住两用") + "</select>"));
            StringBuilder zones = new StringBuilder("<option value=\"\">请选择</option>");
            for (int i = 0; i < Zones.Length; i++)
            {
                zones.Append("<option value=\"" + (i + 1) + "\">" + Zones[i] + "</option>");
            }
            rows.Append(Row("区域", "<select name=\"house.zoneId\">" + zones + "</select><select name=\"house.areaId\"><option value=\"\">请选择</option></select>"));
            rows.Append(Row("标题", "<input type=\"text\" name=\"house.title\">"));
            rows.Append(Row("小区名称", "<input type=\"text\" name=\"house.community\">"));
            rows.Append(Row("地址", "<input type=\"text\" name=\"house.address\">"));
            rows.Append(Row("房屋状况", "<select name=\"house.kind\">" + Options("普通住宅", "公寓", "别墅") + "</select><select name=\"house.toward\">" + Options("东", "南", "西", "北", "南北", "东西")
                + "</select><select name=\"house.fitment\">" + Options("毛坯", "简装", "中装", "精装", "豪装") + "</select>"));
            rows.Append(Row("楼层", "第<input type=\"text\" name=\"house.floor\">层 共<input type=\"text\" name=\"house.floors\">层"));
            rows.Append(Row("面积", "<input type=\"text\" name=\"house.area\">平方米"));
            if (rent)
            {
                rows.Append(Row("租金", "<input type=\"text\" name=\"house.price\">元/月"));
                rows.Append(Row("租赁形式", "<input type=\"radio\" name=\"house.rentType\" value=\"1\" checked>整租 <input type=\"radio\" name=\"house.rentType\" value=\"2\">合租"));
                rows.Append(Row("付款方式", "押<select name=\"house.ya\">" + counts + "</select>付<select name=\"house.fu\">" + counts + "</select>"));
            }
            else
            {
                rows.Append(Row("售价", "<input type=\"text\" name=\"house.price\">万元"));
                rows.Append(Row("产权年限", "<select name=\"house.years\">" + Options("70年", "50年", "40年") + "</select>"));
            }
            rows.Append(Row("户型", "<select name=\"house.room\">" + counts + "</select>室<select name=\"house.hall\">" + counts + "</select>厅<select name=\"house.kitchen\">" + counts
                + "</select>厨<select name=\"house.balcony\">" + counts + "</select>阳台<select name=\"house.toilet\">" + counts + "</select>卫"));
            rows.Append(Row("建筑年代", "<input type=\"text\" name=\"house.age\">年"));
            rows.Append(Row("房源描述", "<textarea name=\"house.content\"></textarea>"));
            rows.Append(Row("联系人", "<input type=\"text\" name=\"house.linkman\">"));
            rows.Append(Row("手机号码", "<input type=\"text\" name=\"house.mobile\">"));
            return "<form name=\"fabu\" method=\"post\" action=\"/member/brokermember/" + (rent ? "saverent" : "saveesf") + "\">" + rows
                + "<input type=\"file\" name=\"myfile\"><input type=\"submit\" name=\"Submit\" value=\"发布\"></form>";
        }

        private void Add(Exchange x, bool rent)
        {
            NameValueCollection form = x.Form;
            string title = form["house.title"];
            if (string.IsNullOrEmpty(title))
            {
                x.Html("<script>var flag=\"请填写标题\";</script>");
                return;
            }
            SiteHouse house = new SiteHouse();
            house.Id = _nextId++;
            house.Owner = x.Session.UserName;
            house.IsRent = rent;
            house.Title = title;
            house.Description = form["house.content"];
            foreach (string key in form.AllKeys)
            {
                if (key != null)
                {
                    house.Fields[key] = form[key];
                }
            }
            foreach (string image in (form["imgs"] ?? string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int colon = image.IndexOf(':');
                house.Images.Add("/upload/" + image.Substring(colon + 1) + ".jpg");
            }
            house.PostTime = DateTime.Now;
            house.RefreshTime = house.PostTime;
            _houses[house.Id] = house;
            x.Html("<script>var flag=\"1\";parent.checkSucc();</script>");
        }

        /// <summary>
        /// The broker's list: the header form, then the search form holding the listings (newest
        /// first), each with its refresh count; "&amp;pt=ID" refreshes one, "&amp;del=ID" deletes one.
        /// </summary>
        private void Manage(Exchange x, bool rent)
        {
            string id = x.Query["pt"] ?? x.Query["del"];
            int number;
            SiteHouse target;
            if (id != null && int.TryParse(id, out number) && _houses.TryGetValue(number, out target) && target.Owner == x.Session.UserName)
            {
                if (x.Query["del"] != null)
                {
                    _houses.Remove(number);
                }
                else
                {
                    target.RefreshCount++;
                    target.RefreshTime = DateTime.Now;
                }
            }
            string search = x.Method == "POST" ? (x.Form["searchContent"] ?? string.Empty).Trim() : string.Empty;
            List<SiteHouse> houses = new List<SiteHouse>();
            foreach (SiteHouse house in _houses.Values)
            {
                if (house.Owner == x.Session.UserName && house.IsRent == rent && (search.Length == 0 || house.Title.Contains(search)))
                {
                    houses.Add(house);
                }
            }
            houses.Sort((h1, h2) => h2.Id.CompareTo(h1.Id));
            StringBuilder list = new StringBuilder("<ul class=\"house-list\">");
            foreach (SiteHouse house in houses)
            {
                list.Append("<li><a href=\"" + DetailUrl(house) + "\">" + HttpUtility.HtmlEncode(house.Title) + "</a><ul><li class=\"tips-lease2\">今日已刷新" + house.RefreshCount
                    + "次</li></ul></li>");
            }
            list.Append("</ul>");
            string action = rent ? "/member/brokermember/managerent?rsType=2&amp;sortType=esf" : "/member/brokermember/mamagersale?rsType=1&amp;sortType=esf";
            x.Html(Header() + "<form name=\"manage\" method=\"post\" action=\"" + action + "\">标题：<input type=\"text\" name=\"searchContent\" value=\""
                + HttpUtility.HtmlAttributeEncode(search) + "\"><input type=\"submit\" value=\"搜索\">" + list + "</form>");
        }

        private static string DetailUrl(SiteHouse house)
        {
            return (house.IsRent ? "/zf/rent_" : "/esf/sale_") + house.Id + ".html";
        }

        private void Detail(Exchange x, string path)
        {
            foreach (SiteHouse house in _houses.Values)
            {
                if (DetailUrl(house) == path)
                {
                    StringBuilder images = new StringBuilder();
                    foreach (string image in house.Images)
                    {
                        images.Append("<img src=\"" + HttpUtility.HtmlAttributeEncode(image) + "\">");
                    }
                    x.Html("<h1>" + HttpUtility.HtmlEncode(house.Title) + "</h1><p>刷新" + house.RefreshCount + "次，更新于" + house.RefreshTime.ToString("yyyy-MM-dd HH:mm")
                        + "</p><div>" + house.Description + "</div>" + images);
                    return;
                }
            }
            x.NotFound();
        }
    }
}
