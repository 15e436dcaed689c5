/*
 * Parses a Quzhou property listing page into a HouseData object through a UTF-8 CollectContext
 * built from a WinForms browser. The static GetData creates the HtmlDocument if only raw HTML was
 * given and sets sell or rent from the URL. It then pulls each field by label text from the full
 * HTML. The title is composed from the address and fitment, and photos come from a known gallery
 * div. Unlike the other parsers here, every field is read regardless of IsBrowser.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Web;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using System.Text;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// 衢州房产网
    /// </summary>
    public class QzfceSpiderForBrowser : HouseData
    {
        public override void GetSellData(System.Windows.Forms.WebBrowser browser)
        {
            GetData(browser);
        }

        public override void GetRentData(System.Windows.Forms.WebBrowser browser)
        {
            GetData(browser);
        }

        /// <summary>
        /// 获取出售和出租信息
        /// </summary>
        /// <param name="browser"></param>
        public void GetData(System.Windows.Forms.WebBrowser browser)
        {
            CollectContext collectContext = new CollectContext(browser, Encoding.UTF8);//检测页面编码
            GetData(collectContext, this);
        }

        public static void GetData(CollectContext context, HouseData data)
        {
            #region 如果指定了HTML文件，并且没有HTML文档，这里创建
            // Contexts carrying only Html get a document built here. It is needed for the photo
            // lookup at the end.
            if (context.HtmlDocument == null)//由于没指定，这里需要根据HTML创建。
            {
                context.HtmlDocument = HtmlDocument.Create(context.Html);
            }
            #endregion
            #region 获取出售or出租

            // Any URL containing "rent" marks a rental. All others are sales.
            if (context.PageUrl.Contains("rent"))
            {
                data.DataType = HouseDataType.Rent;
            }
            else
            {
                data.DataType = HouseDataType.Sell;
            }

            #endregion
            #region 房屋价格（万元/平方米）,暂时忽略求购类型
            string htmlTemp = context.Html;
            string price = string.Empty;
            // The monthly-rent label is tried first. The general price label is used only when
            // that label is absent.
            if (FFHelper.TrySubString1(htmlTemp, "每月租金：", 10, TagConst.liHtmlEndMark, out price))
            {
                PerDataExtracter.TryParsePrice(price, ref data);
            }
            else if(FFHelper.TrySubString1(htmlTemp,"价格：",10,TagConst.liHtmlEndMark,out price))
            {
                PerDataExtracter.TryParsePrice(price, ref data);
            }
            #endregion
            #region 房屋面积/平方米,暂时忽略求购类型
            string area = string.Empty;
            if (FFHelper.TrySubString1(htmlTemp, "面积：", 10, TagConst.liHtmlEndMark, out area))
            {
                PerDataExtracter.TryParseBuildArea(area, ref data);
            }
            #endregion
            #region 房屋户型
            string htType = string.Empty;
            if (FFHelper.TrySubString1(htmlTemp, "结构：", 10, TagConst.liHtmlEndMark, out htType))
            {
                PerDataExtracter.TryParseHouseType1(htType, ref data);
            }
            #endregion
            #region 楼盘楼层
            string floor=string.Empty,floorlast=string.Empty;
            // The floor and the total are joined as "floor/total" for the floor parser. For
            // example, "3" and "6" give "3/6"; if the first label is missing, only "/6" is passed.
            if (FFHelper.TrySubString1(htmlTemp, "所在楼层：","楼", out floor))
            {
                floor = FFHelper.ClearHTML(floor);
                floorlast = floor;
            }
            if (FFHelper.TrySubString1(htmlTemp, "楼层总数：", "层", out floor))
            {
                floor = FFHelper.ClearHTML(floor);
                floorlast += "/" + floor;
            }
            PerDataExtracter.TryParseHouseFloor(floorlast,ref data);
            #endregion
            #region 装修程度,暂时忽略求购类型
            string fitmentKeyword = string.Empty;
            if (FFHelper.TrySubString1(htmlTemp, "装修程度：", 10, TagConst.liHtmlEndMark, out fitmentKeyword))
            {
                data.FitmentType = FFHelper.ClearHTML(fitmentKeyword);
            }
            #endregion
            #region 房龄
            string houseAgeKeyword = string.Empty;
            if (FFHelper.TrySubString1(htmlTemp, "年份：", 5, TagConst.liHtmlEndMark, out houseAgeKeyword))
            {
                data.HouseAge = PerDataExtracter.ParseHouseYear(houseAgeKeyword);
            }
            #endregion
            #region 朝向
            string oriKey = string.Empty;
            if (FFHelper.TrySubString1(htmlTemp, "朝向：", 5, TagConst.liHtmlEndMark, out oriKey))
            {
                data.HouseOri = FFHelper.ClearHTML(oriKey);
            }
            #endregion
            #region 小区名称，具体地址，具体地点
            string communityKeyword = string.Empty;
            string addKeyword = string.Empty;
            string areaKeyword = string.Empty;
            if (FFHelper.TrySubString1(htmlTemp, "方位：", 10, TagConst.liHtmlEndMark, out areaKeyword))
            {
                data.Wymc = FFHelper.ClearHTML(areaKeyword);
            }
            // The same section text fills both AreaName and Address.
            if (FFHelper.TrySubString1(htmlTemp, "地段：", 10, TagConst.liHtmlEndMark, out areaKeyword))
            {
                data.AreaName = FFHelper.ClearHTML(areaKeyword);
                data.Address = FFHelper.ClearHTML(areaKeyword);
            }
            #endregion
            #region 联系人电话
            string tempHtml = context.Html;
            string tempKey = string.Empty;
            if (FFHelper.TrySubString1(tempHtml, "联 系 人：", 5, TagConst.liHtmlEndMark, out tempKey))
            {
                data.CustomerData.Customer = FFHelper.ClearHTML(tempKey);
            }

            if (FFHelper.TrySubString1(tempHtml, "手机号码：", 5, TagConst.liHtmlEndMark, out tempKey))
            {
                data.CustomerData.CustomerTel = FFHelper.ClearHTML(tempKey);
            }

            // The second phone label is used only when the mobile label gave nothing or an empty
            // value.
            if (string.IsNullOrEmpty(data.CustomerData.CustomerTel))
            {
                if (FFHelper.TrySubString1(tempHtml, "电话/短号：", 5, TagConst.liHtmlEndMark, out tempKey))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(tempKey);
                }
            }
            #endregion
            #region 标题
            // The title is composed rather than read. For example, address "X" and fitment "Y"
            // give "X Y", and two empty values give a single space.
            data.Title = data.Address + " " + data.FitmentType;
            #endregion
            #region 描述
            string descKey = string.Empty;
            if (FFHelper.TrySubString1(htmlTemp, "备注说明：", 5, TagConst.liHtmlEndMark, out descKey))
            {
                data.Content = FFHelper.ClearHTML(descKey);
            }
            #endregion
            #region 图片
            HtmlElement imgGetTemp = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ID, TagConst.divTag, "layer-photos-demo", ref imgGetTemp))
            {
                HouseImage img;
                foreach (HtmlElement retHti in imgGetTemp.GetElementsByTagName(TagConst.imgTag))
                {
                    img = new HouseImage();
                    // Each photo URL is taken from the "layer-src" attribute of images inside the
                    // div with id "layer-photos-demo". The URL is resolved against the page before
                    // being added.
                    img.Image = FFHelper.GetAbsoluteUrl(retHti.GetAttributeString("layer-src", ""), context.PageUrl);
                    data.AddPictureByHouseImage(img);
                }
            }
            #endregion

        }
    }
}
