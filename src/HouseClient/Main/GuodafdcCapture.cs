/*
 * Fills a HouseData from a listing page already loaded in a WebBrowser, then hands it to the
 * callback. Breadcrumb links under the element with id "fysm" give the names and the rent/sale
 * type, the "xxy_tit" table gives the title, and labelled rows in "tit_main_tex" give price,
 * layout, orientation and floor. Images come from "fyjs_img_div". The elements with ids "fysm",
 * "xxy_tit", "tit_main_tex" and "fyjs_img_div" must be present, and "fysm" needs at least four
 * links, because each lookup is used without a check.
 */
using System;
using System.Linq;
using System.Windows.Forms;


namespace HouseClient
{
    class GuodafdcCapture
    {
        public static void Capture(WebBrowser web, HouseData data, Action<HouseData> callback)
        {
            HtmlDocument doc = web.Document;
            HtmlElement fysm = doc.GetElementById("fysm");
            var hrefEs = fysm.GetElementsByTagName("a");

            //区域
            data.Wymc = hrefEs[2].InnerText;
            data.CommName = hrefEs[3].InnerText;

            // The type is only switched to rent here; otherwise the DataType the caller set is
            // kept.
            if (hrefEs[1].InnerText.Contains("租房"))
            {
                data.DataType = HouseDataType.RentHouse;
            }

            // The fifth breadcrumb link is optional, so AreaName stays unchanged when only four
            // links exist.
            if (hrefEs.Count > 4)
            {
                data.AreaName = hrefEs[4].InnerText;
            }


            //标题
            HtmlElement xxy_tit = doc.GetElementById("xxy_tit");
            var tableEs = xxy_tit.GetElementsByTagName("td");
            data.Title = tableEs[1].InnerText.Trim();
            // The id comes from the "id" query parameter of the current page address.
            data.Id = HouseHelper.Instance.GetUrlParamByName(web.Url.AbsoluteUri, "id");

            HtmlElement tit_main_tex = doc.GetElementById("tit_main_tex");
            foreach (HtmlElement tr in tit_main_tex.GetElementsByTagName("tr"))
            {
                var text = tr.InnerText;
                if (text.Contains("租价:"))
                {
                    data.Price = data.GetPrice(HouseData.GetInfo(text));
                }
                else if (text.Contains("房型:"))
                {
                    string two = HouseData.GetInfo(text);
                    // The value is split at the first '/': for "A/B" the part before it is the
                    // house type and the rest is the fitment.
                    int index = two.IndexOf('/');
                    string type = two.Substring(0, index);
                    string fitment = two.Substring(index + 1);
                    data.HouseType = new HouseType(type);
                    data.FitmentType = fitment;
                }
                else if (text.Contains("售价:"))
                {
                    // Sale rows hold price and area in one value, split at the first '/' the same
                    // way: the part before it is the price and the rest the building area.
                    string two = HouseData.GetInfo(text);
                    int index = two.IndexOf('/');
                    string Price = two.Substring(0, index);
                    string area = two.Substring(index + 1);
                    data.Price = data.GetPrice(Price);
                    data.BuildArea = data.GetAreaSize(area);
                }
                else if (text.Contains("朝向:"))
                {
                    data.HouseOri = HouseData.GetInfo(text);
                }
                else if (text.Contains("楼层:"))
                {
                    string sstring = string.Empty;
                    // The floor count is the text between "(" and "层"; if it does not parse,
                    // int.TryParse writes 0 into FloorNum.
                    CrawlHelper.TrySubString(text, "(", "层", out sstring);
                    int.TryParse(sstring, out data.HouseFloor.FloorNum);
                }
            }


            //图片
            HtmlElement fyjs_img_div = doc.GetElementById("fyjs_img_div");
            foreach (HtmlElement img in fyjs_img_div.GetElementsByTagName("img"))
            {
                HouseImage image = new HouseImage();
                image.ImageType = HouseImageEnum.House;
                // Relative src values are resolved against the page address so the stored image
                // link is absolute.
                var uri = new Uri(web.Url, img.GetAttribute("src"));
                image.Image = uri.AbsoluteUri;
                data.Images.Add(image);
            }

            // The callback runs synchronously, once every field above has been filled.
            callback.Invoke(data);
        }
    }
}
