// The stand-in for www.dzfang.com: a PHP-style member area with an HTML login form (captcha), the
// sale and rent publishing forms, a Flash-style picture upload, the member's listing lists with
// delete links, and the public listing pages.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Web;

namespace PostSites
{
    public class DzFangSite
    {
        private readonly Dictionary<int, SiteHouse> _houses = new Dictionary<int, SiteHouse>();
        private readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();
        private int _nextId = 500;

        public void Answer(Exchange x)
        {
            string path = x.Path;
            if (path == "/api.php")
            {
                if (x.Query["c"] == "Checkcode")
                {
                    x.Write("image/png", Captcha.Next(x));
                }
                else if (x.Query["c"] == "Upload" && x.Method == "POST")
                {
                    Multipart file = x.File;
                    if (file == null || x.Session.UserName == null)
                    {
                        x.Json("{\"status\":0,\"info\":\"上传失败\"}");
                        return;
                    }
                    string name = "/uploads/" + (_files.Count + 1) + ".jpg";
                    _files[name] = file.Data;
                    x.Json("{\"status\":1,\"Path\":\"" + name.Replace("/", "\\/") + "\"}");
                }
                else
                {
                    x.NotFound();
                }
                return;
            }
            if (path.StartsWith("/uploads/") && _files.ContainsKey(path))
            {
                x.Write("image/jpeg", _files[path]);
                return;
            }
            if (path.StartsWith("/oldhouse/"))
            {
                Detail(x, path);
                return;
            }
            if (path != "/user.php")
            {
                x.NotFound();
                return;
            }
            string c = x.Query["c"];
            string a = x.Query["a"];
            if (c == "index" && a == "login")
            {
                x.Html(LoginForm);
                return;
            }
            if (c == "index" && a == "dologin")
            {
                Login(x);
                return;
            }
            if (x.Session.UserName == null)
            {
                x.Html("<div class=\"Info\"><p>请先登录</p></div><a href=\"/user.php?m=user&c=index&a=login\">登录</a>");
                return;
            }
            if (c == "index")
            {
                x.Html("<div>会员中心 " + HttpUtility.HtmlEncode(x.Session.UserName) + "</div>");
            }
            else if (c == "broker" && (a == "saleadd" || a == "rentadd"))
            {
                if (x.Method == "POST")
                {
                    Add(x, a == "rentadd");
                }
                else
                {
                    x.Html(PublishForm(a == "rentadd"));
                }
            }
            else if (c == "broker" && (a == "salelist" || a == "rentlist"))
            {
                List(x, a == "rentlist");
            }
            else if (c == "broker" && (a == "saledel" || a == "rentdel"))
            {
                int id;
                SiteHouse house;
                if (int.TryParse(x.Query["id"], out id) && _houses.TryGetValue(id, out house) && house.Owner == x.Session.UserName)
                {
                    _houses.Remove(id);
                    x.Html("<script>alert('删除成功');location.href='/user.php?m=user&c=broker&a=" + (house.IsRent ? "rentlist" : "salelist") + "&ac=1';</script>");
                }
                else
                {
                    x.Html("<div class=\"Info\"><p>房源不存在</p></div>");
                }
            }
            else
            {
                x.NotFound();
            }
        }

        private const string LoginForm =
            "<div class=\"login\"><form name=\"loginform\" method=\"post\" action=\"/user.php?m=user&c=index&a=dologin\">"
            + "<p>用户名：<input type=\"text\" name=\"username\" value=\"\"></p>"
            + "<p>密　码：<input type=\"password\" name=\"password\" value=\"\"></p>"
            + "<p>验证码：<input type=\"text\" name=\"vcode\" value=\"\"><img src=\"/api.php?c=Checkcode&code_len=4&font_size=12&width=80&height=30&font_color=&background=&refresh=1\"></p>"
            + "<p><input type=\"checkbox\" name=\"ifremember\" value=\"1\">记住我</p>"
            + "<p><input type=\"submit\" name=\"login\" value=\"登 录\"></p></form></div>";

        private void Login(Exchange x)
        {
            NameValueCollection form = x.Form;
            if (!Captcha.Check(x, form["vcode"]))
            {
                x.Html("<div class=\"Info\"><p>验证码错误，请重新输入</p></div>");
            }
            else if (!Program.CheckAccount("dzfang", form["username"], form["password"]))
            {
                x.Json("{\"status\":\"2\",\"info\":\"login failed\"}");
            }
            else
            {
                x.Session.UserName = form["username"];
                x.Html("<script>location.href='/user.php?m=user&c=index';</script>");
            }
        }

        private static string Options(params string[] texts)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < texts.Length; i++)
            {
                sb.Append("<option value=\"" + (i + 1) + "\">" + texts[i] + "</option>");
            }
            return sb.ToString();
        }

        private static string Row(string label, string fields)
        {
            return "<tr><td>" + label + "：</td><td>" + fields + "</td></tr>";
        }

        private static string Checkboxes(string name, params string[] texts)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string text in texts)
            {
                sb.Append("<input type=\"checkbox\" name=\"" + name + "[]\" value=\"" + text + "\">" + text + " ");
            }
            return sb.ToString();
        }

        private static string Radios(string name, params string[] texts)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < texts.Length; i++)
            {
                sb.Append("<input type=\"radio\" name=\"" + name + "\" value=\"" + (i + 1) + "\"" + (i == 0 ? " checked" : string.Empty) + ">" + texts[i] + " ");
            }
            return sb.ToString();
        }

        private static string PublishForm(bool rent)
        {
            StringBuilder rows = new StringBuilder();
            string counts = Options("0", "1", "2", "3", "4", "5", "6");
            rows.Append(Row("房源标题", "<input type=\"text\" name=\"title\" size=\"50\">"));
            rows.Append(Row("小区名称", "<input type=\"text\" name=\"borough\">"));
            rows.Append(Row("位置", "<select name=\"areaid\">" + Options("德城区", "陵城区", "经济开发区", "运河开发区") + "</select> <input type=\"text\" name=\"address\">"));
            rows.Append(Row("户型", "<select name=\"room\">" + counts + "</select>室<select name=\"hall\">" + counts + "</select>厅<select name=\"toilet\">" + counts + "</select>卫<select name=\"balcony\">" + counts + "</select>阳台 建筑面积<input type=\"text\" name=\"acreage\">㎡"));
            if (rent)
            {
                rows.Append(Row("租金", "<input type=\"text\" name=\"price\">元/月 <select name=\"paytype\">" + Options("月付", "季付", "半年付", "年付") + "</select><select name=\"deposit\">" + Options("押一", "押二", "面议") + "</select>"));
                rows.Append(Row("租赁方式", Radios("renttype", "整租", "合租")));
            }
            else
            {
                rows.Append(Row("价格", "<input type=\"text\" name=\"price\">万元"));
            }
            rows.Append(Row("楼层", "第<input type=\"text\" name=\"floor\">层 共<input type=\"text\" name=\"totalfloor\">层"));
            rows.Append(Row("装修程度", Radios("fitment", "毛坯", "简装修", "中等装修", "精装修", "豪华装修")));
            rows.Append(Row("房型", "<select name=\"housetype\">" + Options("普通住宅", "公寓", "别墅", "商住两用") + "</select><select name=\"decoration\">" + Options("毛坯", "简装", "精装") + "</select>"));
            rows.Append(Row("房屋朝向", "<select name=\"toward\">" + Options("东", "南", "西", "北", "南北", "东西") + "</select>"));
            rows.Append(Row("建筑年代", "<input type=\"text\" name=\"houseage\">年"));
            rows.Append(Row("配套设施", Checkboxes("facility", "水", "电", "煤气/天然气", "暖气", "宽带", "电梯", "车位")));
            rows.Append(Row("房源特色", Checkboxes("feature", "满五唯一", "学区房", "地铁房", "南北通透")));
            rows.Append(Row("有效期限", "<select name=\"validity\">" + Options("一周", "一个月", "三个月") + "</select>"));
            rows.Append(Row("房源描述", "<input type=\"hidden\" name=\"content\"><div class=\"editor\"></div>"));
            rows.Append(Row("联系人", "<input type=\"text\" name=\"linker\"> 电话<input type=\"text\" name=\"mobile\">"));
            return "<form name=\"addform\" method=\"post\" action=\"/user.php?m=user&c=broker&a=" + (rent ? "rentadd" : "saleadd") + "\">"
                + "<input type=\"hidden\" name=\"himgs\" value=\"\"><table class=\"form\">" + rows + "</table>"
                + "<input type=\"submit\" name=\"Submit\" value=\"发布\"> <input type=\"submit\" name=\"Submit2\" value=\"保存草稿\"></form>";
        }

        private void Add(Exchange x, bool rent)
        {
            NameValueCollection form = x.Form;
            if (string.IsNullOrEmpty(form["title"]) || form["Submit2"] != null)
            {
                x.Html("<div class=\"Info\"><p>请填写房源标题</p></div>");
                return;
            }
            SiteHouse house = new SiteHouse();
            house.Id = _nextId++;
            house.Owner = x.Session.UserName;
            house.IsRent = rent;
            house.Title = form["title"];
            house.Description = form["content"];
            foreach (string key in form.AllKeys)
            {
                if (key != null)
                {
                    house.Fields[key] = form[key];
                }
            }
            foreach (string image in (form["himgs"] ?? string.Empty).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                house.Images.Add(image);
            }
            house.PostTime = DateTime.Now;
            house.RefreshTime = house.PostTime;
            _houses[house.Id] = house;
            x.Html("<script>alert('添加成功');location.href='/user.php?m=user&c=broker&a=" + (rent ? "rentlist" : "salelist") + "&ac=1';</script>");
        }

        private void List(Exchange x, bool rent)
        {
            List<SiteHouse> houses = new List<SiteHouse>();
            foreach (SiteHouse house in _houses.Values)
            {
                if (house.Owner == x.Session.UserName && house.IsRent == rent)
                {
                    houses.Add(house);
                }
            }
            houses.Sort((h1, h2) => h2.Id.CompareTo(h1.Id));
            StringBuilder rows = new StringBuilder("<tr><th>标题</th><th>发布时间</th><th>操作</th></tr>");
            foreach (SiteHouse house in houses)
            {
                rows.Append("<tr><td><a href=\"" + DetailUrl(house) + "\">" + HttpUtility.HtmlEncode(house.Title) + "</a></td><td>" + house.PostTime.ToString("yyyy-MM-dd HH:mm")
                    + "</td><td><a href=\"/user.php?m=user&c=broker&a=" + (rent ? "rentdel" : "saledel") + "&id=" + house.Id + "\">删除</a></td></tr>");
            }
            x.Html("<table class=\"list\">" + rows + "</table>");
        }

        private static string DetailUrl(SiteHouse house)
        {
            return "/OldHouse/" + (house.IsRent ? "LeaseHouse_" : "TradeHouse_") + house.Id + ".html";
        }

        private void Detail(Exchange x, string path)
        {
            foreach (SiteHouse house in _houses.Values)
            {
                if (DetailUrl(house).ToLowerInvariant() == path)
                {
                    StringBuilder images = new StringBuilder();
                    foreach (string image in house.Images)
                    {
                        images.Append("<img src=\"" + HttpUtility.HtmlAttributeEncode(image) + "\">");
                    }
                    x.Html("<h1>" + HttpUtility.HtmlEncode(house.Title) + "</h1><div>" + HttpUtility.HtmlEncode(house.Description) + "</div>" + images);
                    return;
                }
            }
            x.NotFound();
        }
    }
}
