/*
 * Recognises detail-page URLs and fills a HouseData from elements found by fixed ids, then hands
 * it to the callback. Breadcrumb links give the listing type and location, and the title table
 * gives the title. The "id" query parameter gives the identifier. Labelled rows give price,
 * layout, area, orientation and floor, and image sources are made absolute against the page URL.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace HouseClient
{
    public class Jy55555558Capture
    {
        public static bool IsDetail(string url)
        {
            // Matches a path segment of 5 to 14 word characters followed by four hyphen-separated
            // groups, e.g. "/abcdef-abc-abcd-abc-abcde".
            Regex obj = new Regex(@"\/\w{5,14}\-\w{3,10}\-\w{3,10}\-\w{3,10}\-\w{3,14}");
            return obj.IsMatch(url);
        }

        public static void Capture(WebBrowser web, HouseData data,Action<HouseData> callback)
        {
            HtmlDocument doc = web.Document;
            //所在小区
            HtmlElement fysm = doc.GetElementById("fysm");
            HtmlElementCollection fysm_s= fysm.GetElementsByTagName("a");
            data.Wymc = fysm_s[2].InnerText;//场地
            data.CommName = fysm_s[3].InnerText;//厂区
            // Only the rent case is set here; when the second link lacks "租房", DataType keeps its
            // prior value. The fixed indexes 1 to 3 need at least four links, and the fifth link
            // is optional.
            if (fysm_s[1].InnerText.Contains("租房"))
            {
                data.DataType = HouseDataType.Rent;               
            }
            if (fysm_s.Count > 4)
            {
                data.AreaName = fysm_s[4].InnerText;
            }

            //标题
            HtmlElement xxy_tit= doc.GetElementById("xxy_tit");
            HtmlElementCollection tds= xxy_tit.GetElementsByTagName("td");
            data.Title = tds[1].InnerText.Trim();

            //编号
            data.Id = HouseHelper.Instance.GetUrlParamByName(web.Url.AbsoluteUri, "id");

            //所处楼层
            HtmlElement tit_main_tex = doc.GetElementById("tit_main_tex");
            foreach (HtmlElement tr in tit_main_tex.GetElementsByTagName("tr"))
            {
                string txt = tr.InnerText;
                // Labels are tested in this order and each row feeds one branch only. A row
                // containing both "租价:" and "售价:" is therefore read as a rent price.
                if (txt.Contains("租价:"))
                {
                    data.Price = data.GetPrice(HouseData.GetInfo(txt));
                }
                else if (txt.Contains("房型:"))
                {
                    string temp = HouseData.GetInfo(txt);
                    // The value is split at the first '/', so "3室2厅/精装" gives layout "3室2厅" and
                    // fitment "精装". The text is expected to contain a '/'.
                    int index = temp.IndexOf('/');
                    string left = temp.Substring(0, index);
                    string right = temp.Substring(index + 1);
                    data.HouseType = new HouseType(left);
                    data.FitmentType = right;
                }
                else if (txt.Contains("售价:"))
                {
                    string temp = HouseData.GetInfo(txt);
                    int index = temp.IndexOf('/');
                    string left = temp.Substring(0, index);
                    string right = temp.Substring(index + 1);
                    data.Price = data.GetPrice(left);
                    data.BuildArea = data.GetAreaSize(right);
                }
                else if (txt.Contains("朝向:"))
                {
                    data.HouseOri = HouseData.GetInfo(txt);
                }
                else if (txt.Contains("楼层:"))
                {
                    string part = string.Empty;                    
                    CrawlHelper.TrySubString(txt, "(", "层", out part);
                    // The digits between "(" and "层" become the floor count; when parsing fails,
                    // TryParse writes 0.
                    int.TryParse(part, out data.HouseFloor.FloorNum);
                }
            }
            //图片
            HtmlElement fyjs_img_div = doc.GetElementById("fyjs_img_div");
            foreach (HtmlElement img in fyjs_img_div.GetElementsByTagName("img"))
            {
                HouseImage hi = new HouseImage();
                hi.ImageType = HouseImageEnum.Image;
                // Resolving against the page URL turns a relative src such as "pic/1.jpg" into an
                // absolute address, while absolute sources stay as they are.
                hi.Image = new Uri(web.Url, img.GetAttribute("src")).AbsoluteUri;
                data.Images.Add(hi);
            }          

            callback(data);
        }
    }
}
