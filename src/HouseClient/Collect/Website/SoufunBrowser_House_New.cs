/*
 * Fills a HouseData from a new-property detail page in separate passes over context.HtmlDocument:
 * names from the br_left list items, room layout and area from the fl zlhx link, a price derived
 * from that area, an article and a video fetched from two linked pages, and image links rewritten
 * to a 1000x1000 form. Each pass runs only when its element is found and otherwise leaves its
 * fields untouched. The price pass reads BuildArea, so it must stay after the layout pass. Any
 * exception inside the two download try blocks is swallowed, so a failed request never stops the
 * method.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    public class SoufunBrowser_House_New
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            HtmlElement brLeftDivEle = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.Class, "div", "br_left", ref brLeftDivEle))
            {
                List<HtmlElement> lis = brLeftDivEle.GetElementsByTagName("li");
                // The third and fourth list items hold the names, and each index is checked on its
                // own, so a list with exactly three items still yields Wymc.
                if (lis.Count > 2)
                {
                    data.Wymc = FFHelper.ClearHtmlAndStrings(lis[2].Text, "楼盘", ">");
                }
                if (lis.Count > 3)
                {
                    data.AreaName = FFHelper.ClearHtmlAndStrings(lis[3].Text, "楼盘");
                }
            }

            HtmlElement fl_zlhxDivEle = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.Class, "div", "fl zlhx", ref fl_zlhxDivEle))
            {
                List<HtmlElement> aEles = fl_zlhxDivEle.GetElementsByTagName("a");
                // Only the second link is read: the text before '(' is the layout and the text
                // between '(' and '㎡' is the area, e.g. '3居(89㎡)' gives layout '3室' and area 89.
                if (aEles.Count > 1)
                {
                    string archType = string.Empty;
                    if (FFHelper.TrySubString1(aEles[1].Text, "", "(", out archType))
                    {
                        archType = archType.Replace("居", "室");
                        PerDataExtracter.TryParseHouseType2(archType, ref data);
                        // Office and toilet counts are set to 1 whatever TryParseHouseType2
                        // produced.
                        data.HouseType.OfficeCount = 1;
                        data.HouseType.ToiletCount = 1;
                    }
                    if (FFHelper.TrySubString1(aEles[1].Text, "(", "㎡", out archType))
                    {
                        data.BuildArea = FFHelper.SubLastFloatFromString(archType);
                    }
                }
            }

            HtmlElement priceEle = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.Class, "span", "prib cn_ff", ref priceEle))
            {
                // The span text is multiplied by BuildArea and divided by 10000, e.g. 30000 × 89 /
                // 10000 = 267 after truncation; if the text does not parse as an integer, t stays
                // 0 and Price becomes 0.
                int t = 0;
                int.TryParse(priceEle.Text, out t);
                data.Price = (int)(data.BuildArea * t / 10000f);
            }


            HtmlElement dtEle = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.Class, "a", "dongtai", ref dtEle))
            {
                string html = string.Empty;
                string u = dtEle.GetAttributeString("href", "");
                if (!string.IsNullOrEmpty(u))
                {
                    if (!u.ToLower().Contains("http"))
                    {
                        u = "http:" + u;
                    }
                }
                // Any exception in the download or parsing is swallowed, so Content and Title keep
                // their earlier values for whatever step had not yet run.
                try
                {
                    HousePostData pd = new HousePostData(Encoding.GetEncoding("gb2312"), new HttpClient());
                    html = pd.DownloadString(u);
                    HtmlDocument ddoc = HtmlDocument.Create(html);
                    HtmlElement tEle = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(ddoc, TryGetHEByTagEnum.Class, "div", "leftboxcom", ref tEle))
                    {
                        data.Content = tEle.HTML;
                    }
                    string title = string.Empty;
                    if (FFHelper.TrySubString5(html, "\"atc-tit\"", out title))
                    {
                        data.Title = title;
                    }
                }
                catch
                {}
            }

            HtmlElement imgEle = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.Id, "ul", "imageShowBig", ref imgEle))
            {
                List<HtmlElement> imgEles = imgEle.GetElementsByTagName("img");
                // Images whose src contains 'icon' are skipped; every other src is rebuilt as
                // '{first piece}/1000x1000.{second piece}' from the parts cut by TrySubString2 and
                // TrySubString3, then added through AddPictureByHouseImage.
                foreach (HtmlElement img in imgEles)
                {
                    string url = img.GetAttributeString("src", "");
                    if (FFHelper.ContainsString(url, "icon"))
                    {
                        continue;
                    }

                    string houseID = string.Empty;
                    string houseTemp = string.Empty;

                    FFHelper.TrySubString2(url, "", "/", out houseID);
                    FFHelper.TrySubString3(url, ".", "", out houseTemp);
                    url = string.Format("{0}/1000x1000.{1}", houseID, houseTemp);
                    HouseImage houseImage = new HouseImage();
                    houseImage.Image = url;
                    data.AddPictureByHouseImage(houseImage);
                }
            }

            // The whole video pass is wrapped, so a missing link, a failed download or an
            // unexpected page leaves VideoUrl unchanged.
            try
            {
                HtmlElement qkf1 = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                    TryGetHEByTagEnum.Class, "div", "qk_f1", ref qkf1))
                {
                    HtmlElement videoA = null;
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(qkf1, "a", ref videoA))
                    {
                        string url = videoA.GetAttributeString("href", "");
                        // The href gets the same 'http:' prefix rule as the article link, here
                        // checked with ContainsString instead of a lower-cased Contains.
                        if (!FFHelper.ContainsString(url, "http"))
                        {
                            url = "http:" + url;
                        }
                        HousePostData pd = new HousePostData(Encoding.GetEncoding("gb2312"), new HttpClient());
                        string html = pd.DownloadString(url);
                        string vName = string.Empty;
                        // The text between 'var video_Vsurl ' and the next ';' is the right side
                        // of the script assignment, e.g. '= "v.mp4"' for var video_Vsurl =
                        // "v.mp4";
                        if (FFHelper.TrySubString1(html, "var video_Vsurl ", ";", out vName))
                        {
                            // The leading '=' and the surrounding quotes are removed from the
                            // script assignment, keeping any '=' inside the video address.
                            vName = vName.Trim().TrimStart('=').Trim().Trim('"', '\'');
                            data.VideoUrl = vName;
                        }
                    }
                }
            }
            catch
            {}
        }
    }
}
