using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using System;

namespace HouseClient.Collect.Website
{
    public class AnjukeBrowser_Offic_T_1
    {
        /// <summary>
        /// Fills HouseData for the "wv-info-list" layout. This layout also sets DataType from
        /// whichever price label it finds.
        /// </summary>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            // A document is parsed from Html only when none was supplied, because the element
            // lookups below need one.
            if (context.HtmlDocument == null)
            {
                context.HtmlDocument = HtmlDocument.Create(context.Html);
            }
            //取标题
            string titlestr = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "<h2", "</h2>", out titlestr))
            {
                if (FFHelper.TrySubString1(titlestr, ">", "", out titlestr))
                {
                    data.Title = FFHelper.ClearHTML(titlestr);
                }
            }
            //取价格
            string pricetext = string.Empty;
            HtmlElement priceele = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.LowerTagNameCommon, "ul", "wv-info-list", ref priceele))
            {
                // Non-breaking space entities are removed so the labels and numbers match without
                // them.
                pricetext = priceele.HTML.Replace("&nbsp;", "");
            }
            //数据类型0出售|1出租
            string priceinfo = string.Empty;
            // A "价：" label marks a sale listing and "总租金：" marks a rental. If neither is found,
            // DataType keeps its previous value.
            if (FFHelper.TrySubString1(pricetext, "价：", 5, "</span>", out priceinfo))
            {
                data.DataType = HouseDataType.出售;
                PerDataExtracter.TryParsePrice(priceinfo, ref data);
            }
            else if (FFHelper.TrySubString1(pricetext, "总租金：", "</span>", out priceinfo))
            {
                data.DataType = HouseDataType.租房;
                PerDataExtracter.TryParsePrice(priceinfo, ref data);
            }

            string areainfo = string.Empty;
            if (FFHelper.TrySubString1(pricetext, "面积：", "</span>", out areainfo))
            {
                PerDataExtracter.TryParseBuildArea(areainfo, ref data);
            }
            string floorinfo = string.Empty;
            if (FFHelper.TrySubString1(pricetext, "层：", "</span>", out floorinfo))
            {
                floorinfo = FFHelper.ClearHTML(floorinfo);
                // Only a plain integer is accepted. Any other text makes int.TryParse set FloorNum
                // to 0.
                int.TryParse(floorinfo, out data.HouseFloor.FloorNum);
            }
            // ProFloor is always forced to 1 here.
            data.HouseFloor.ProFloor = 1;
            //楼盘名称
            string cellname = string.Empty;
            if (FFHelper.TrySubString1(pricetext, "盘：", "</span>", out cellname))
            {
                data.AreaName = FFHelper.ClearHTML(cellname);
            }
            if (FFHelper.TrySubString1(pricetext, "址：", "</span>", out cellname))
            {
                data.Address = FFHelper.ClearHTML(cellname);
            }
            // As in the other layouts, breadcrumb positions 2 to 4 fill Wymc, CommName and
            // AreaName. Position 4 overrides the "盘：" value.
            if (FFHelper.TrySubString1(context.Html, "\"p_1180 p_crumbs\"", "</div>", out cellname))
            {
                var arrayaddre = FFHelper.SplitByHtmlElement(cellname, "a");
                for (int i = 0; i < arrayaddre.Count; i++)
                {
                    string itembox = arrayaddre[i];
                    string itemstr = FFHelper.ClearStrings(itembox, "商铺", "写字楼", "出租", "出售");
                    if (i == 2)
                    {
                        data.Wymc = itemstr;
                    }
                    else if (i == 3)
                    {
                        data.CommName = itemstr;
                    }
                    else if (i == 4)
                    {
                        data.AreaName = itemstr;
                    }
                }
            }
            //发布人电话
            HtmlElement orgtelele = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.LowerTagNameCommon, "div", "wv-info-tel", ref orgtelele))
            {
                data.CustomerData.CustomerTel = orgtelele.Text.Trim();
            }
            //发布人
            HtmlElement cusele = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.LowerTagNameCommon, "p", "wv-person-name", ref cusele))
            {
                data.CustomerData.Customer = cusele.Text.Trim();
            }
            if (context.IsBrowser)
            {
                //内容
                HtmlElement contEle = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TryAll, "div", "houseArticle", ref contEle))
                {
                    data.Content = contEle.InnerHtml;
                }
                //图片
                HtmlElement piccon = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TryAll, "div", "housePic", ref piccon))
                {
                    // Image src values are stored as they are. They are not made absolute, and
                    // images with no src are not skipped.
                    foreach (var item in piccon.GetElementsByTagName("img"))
                    {
                        HouseImage image = new HouseImage();
                        image.Image = item.GetAttributeString("src", "");
                        data.AddPictureByHouseImage(image);
                    }
                }
            }
        }
    }
}
