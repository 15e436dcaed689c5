/*
 * Parses a new-house detail page (the xinfang route) into HouseData and marks it as a new house.
 * Each field group comes from its own page element: the first h2 gives the title and the
 * rv-village block gives the area and names. The rv-import and rv-basic lists give price, area,
 * layout, floor, fitment and orientation. h4-headed paragraphs give the descriptions, and a JSON
 * data-source attribute gives the images. Each group is filled only when its element or marker is
 * found, so a missing section leaves those fields unchanged.
 */
using System;
using System.Collections;

namespace HouseClient.Collect.Website
{
    public class New_M
    {
        public static void GetDetailResult(HouseClient.WebInfoExtracter.CollectContext context, ref HouseData data)
        {
            data.IsNewHouse = true;
            var e = null as Openlab.Utils.Html.HtmlElement;
            if (HouseClient.OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h2", ref e))
            {
                data.Title = e.Text.Trim();
            }

            var v = string.Empty;

            //楼盘地址、楼盘名称、区域、城市、
            var pii = null as Openlab.Utils.Html.HtmlElement;
            // The first <p> in the rv-village div is split at the first parenthesis, ASCII or
            // full-width. Text before it becomes AreaName after ClearHTML, and text inside it is
            // split further below.
            if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, "div", "rv-village", ref pii))
            {
                var pi1 = null as Openlab.Utils.Html.HtmlElement;
                if (HouseClient.OpenlabHtmlHelper.TryGetTopHtmlElement(pii, "p", ref pi1))
                {
                    var t11 = string.Empty;
                    var t12 = string.Empty;
                    if (HouseClient.WebInfoExtracter.FFHelper.ContainsString(pi1.Text, "("))
                    {
                        HouseClient.WebInfoExtracter.FFHelper.TrySubString1(pi1.Text, "", "(", out t11);
                        HouseClient.WebInfoExtracter.FFHelper.TrySubString1(pi1.Text, "(", ")", out t12);
                    }
                    else if (HouseClient.WebInfoExtracter.FFHelper.ContainsString(pi1.Text, "（"))
                    {
                        HouseClient.WebInfoExtracter.FFHelper.TrySubString1(pi1.Text, "", "（", out t11);
                        HouseClient.WebInfoExtracter.FFHelper.TrySubString1(pi1.Text, "（", "）", out t12);
                    }
                    else
                    {
                        t11 = pi1.Text;
                    }

                    #region 楼盘地址

                    var arr1 = t12.Split(new[] { '\u00A0' }, StringSplitOptions.RemoveEmptyEntries);
                    if (arr1.Length > 0)
                    {
                        data.Wymc = arr1[0];
                    }

                    if (arr1.Length > 1)
                    {
                        data.CommName = arr1[1];
                    }

                    data.AreaName = HouseClient.WebInfoExtracter.FFHelper.ClearHTML(t11);

                    #endregion
                }
            }

            #region 面积

            var pi = null as Openlab.Utils.Html.HtmlElement;
            if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, "ul", "rv-import", ref pi))
            {
                var content = pi.HTML;
                var t = string.Empty;
                // The price is searched from 售价 to the next </li> across the whole page, not only
                // this list, but only when the rv-import list exists.
                if (HouseClient.WebInfoExtracter.FFHelper.TrySubString1(context.Html, "售价", "</li>", out t))
                {
                    HouseClient.WebInfoExtracter.PerDataExtracter.TryParsePrice(t, ref data);
                }
                var t2 = string.Empty;
                if (HouseClient.WebInfoExtracter.FFHelper.TrySubString1(content, "面积", "</li>", out t2))
                {
                    HouseClient.WebInfoExtracter.PerDataExtracter.TryParseBuildArea(t2, ref data);
                }
                var t3 = string.Empty;
                // Area and layout are read from the list's own HTML; the layout text has 户 removed
                // before TryParseHouseType1 parses it.
                if (HouseClient.WebInfoExtracter.FFHelper.TrySubString1(content, "户型", "</li>", out t3))
                {
                    t3 = HouseClient.WebInfoExtracter.FFHelper.ClearStrings(t3, "户");
                    HouseClient.WebInfoExtracter.PerDataExtracter.TryParseHouseType1(t3, ref data);
                }
            }
            #endregion

            #region 1.3 楼层、装修、年代、朝向
            //楼层、装修、年代、朝向
            var pit = null as Openlab.Utils.Html.HtmlElement;

            if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, "ul", "rv-basic", ref pit))
            {
                var content = pit.HTML;
                var t = string.Empty;
                if (HouseClient.WebInfoExtracter.FFHelper.TrySubString1(content, "楼层:", "</li>", out t))
                {
                    HouseClient.WebInfoExtracter.PerDataExtracter.TryParseHouseFloor(t, ref data);
                }
                var t1 = string.Empty;
                if (HouseClient.WebInfoExtracter.FFHelper.TrySubString1(content, "装修:", "</li>", out t1))
                {
                    data.FitmentType = HouseClient.WebInfoExtracter.FFHelper.ClearHTML(t1);
                }
                var t2 = string.Empty;
                if (HouseClient.WebInfoExtracter.FFHelper.TrySubString1(content, "朝向:", "</li>", out t2))
                {
                    data.HouseOri = HouseClient.WebInfoExtracter.FFHelper.ClearHTML(t2);
                }
                // HouseAge is not read from the page: it is set to the current server year
                // whenever the rv-basic list exists.
                data.HouseAge = HouseGlobal.SrvDateTime.Year;
            }
            #endregion

            // t4 is reused for the three description sections. Each is cut from its h4 heading to
            // the first </p> after it, with <p> tags removed.
            var t4 = string.Empty;
            //小区描述
            if (HouseClient.WebInfoExtracter.FFHelper.TrySubString1(context.Html, "<h4>核心卖点</h4>", "</p>", out t4))
            {
                data.Content = HouseClient.WebInfoExtracter.FFHelper.ClearStrings(t4, "<p>");
            }
            //周边配套
            if (HouseClient.WebInfoExtracter.FFHelper.TrySubString1(context.Html, "<h4>周边配套</h4>", "</p>", out t4))
            {
                data.XiaoQuPeiTao = HouseClient.WebInfoExtracter.FFHelper.ClearStrings(t4, "<p>");
            }
            //服务介绍
            if (HouseClient.WebInfoExtracter.FFHelper.TrySubString1(context.Html, "<h4>服务介绍</h4>", "</p>", out t4))
            {
                data.FuWuJieShao = HouseClient.WebInfoExtracter.FFHelper.ClearStrings(t4, "<p>");
            }

            #region 抽取户型图、楼盘图、区域图

            var t5 = string.Empty;
            if (HouseClient.WebInfoExtracter.FFHelper.TrySubString1(context.Html, "data-source='[", "]'", out t5))
            {
                // The markers consume the square brackets of the JSON array, so they are put back
                // before decoding. The decoded value must be an array of objects that each carry
                // src and category; both keys are read without checks.
                t5 = "[" + t5 + "]";
                var arrayList = HouseClient.JSON.JsonDecode(t5) as System.Collections.ArrayList;
                foreach (var item in arrayList)
                {
                    var ht = item as System.Collections.Hashtable;
                    var img = ht["src"].ToString();
                    var tg = ht["category"].ToString();
                    var houseImage = new HouseImage();
                    houseImage.Image = img;
                    // Category decides the list: 户型 goes to HouseTypeImages, 区域, 景观 or 规划 go to
                    // AreaImages, and everything else goes to Images as WaiJingTu.
                    if (HouseClient.WebInfoExtracter.FFHelper.ContainsString(tg, "户型"))
                    {
                        houseImage.ImageType = HouseImageEnum.HuXingTu;
                        data.HouseTypeImages.Add(houseImage);
                    }
                    else if (HouseClient.WebInfoExtracter.FFHelper.ContainsString(tg, "区域") || HouseClient.WebInfoExtracter.FFHelper.ContainsString(tg, "景观")
                        || HouseClient.WebInfoExtracter.FFHelper.ContainsString(tg, "规划")
                        )
                    {
                        houseImage.ImageType = HouseImageEnum.QuYuTu;
                        data.AreaImages.Add(houseImage);
                    }
                    else//楼盘图
                    {
                        houseImage.ImageType = HouseImageEnum.WaiJingTu;
                        data.Images.Add(houseImage);
                    }
                }
            }
        }

        #endregion
    }
}
