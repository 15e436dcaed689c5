/*
 * Parses a listing page from the Yuecheng property site into a HouseData object through a gb2312
 * CollectContext built from a WinForms browser. The static GetData sets the listing type from the
 * URL. It then slices the HTML between the "beprint" marker and the next "</table>", and reads
 * most fields by label text from that slice. The title is copied from the address. Age,
 * orientation, fitment, description and photos are read only when the context is a browser.
 */
using System;
using System.Runtime.Serialization.Json;
using System.Web;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using System.Text;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// 房产网（越城房产，越城二手房，越城新房）
    /// </summary>
    public class P577888SpiderForBrowser : HouseData
    {

        /// <summary>
        /// Sale and rental pages use one parser, which decides the type from the URL.
        /// </summary>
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
            //爬该网站，需要传gb2312的参数
            CollectContext collectContext = new CollectContext(browser, Encoding.GetEncoding("gb2312"));//检测页面编码
            GetData(collectContext, this);
        }

        /// <summary>
        /// 通用
        /// </summary>
        /// <param name="context"></param>
        /// <param name="data"></param>
        public static void GetData(CollectContext context, HouseData data)
        {
            #region 获取出售or出租
            // A URL containing "hack" marks a rental. Every other URL is treated as a sale.
            if (FFHelper.ContainsString(context.PageUrl, "hack"))
            {
                data.DataType = HouseDataType.Rent;
            }
            else
            {
                data.DataType = HouseDataType.Sell;
            }
            #endregion
            string tempHtml = string.Empty;
            // The result is not checked. All later label lookups search only this slice, so if the
            // marker is missing none of them can match, except the image scan, which uses the
            // whole document.
            FFHelper.TrySubString1(context.Html, "\"beprint\"", "</table>", out tempHtml);
            #region 房屋价格（万元/平方米）,暂时忽略求购类型
            string priceKey = string.Empty;
            // The price is the text between the label and the first "元" after it.
            if (FFHelper.TrySubString1(tempHtml, "价格：", "元", out priceKey))
            {
                PerDataExtracter.TryParsePrice(priceKey, ref data);
            }
            #endregion
            #region 房屋面积/平方米				
            string huoseLinze = string.Empty;
            if (FFHelper.TrySubString1(tempHtml, "面积：", "㎡", out huoseLinze))
            {
                PerDataExtracter.TryParseBuildArea(huoseLinze, ref data);
            }
            #endregion
            #region 房屋户型
            string huseType = string.Empty;
            if (FFHelper.TrySubString1(tempHtml, "户 型：", 10, TagConst.tdHtmlEndMark, out huseType))
            {
                PerDataExtracter.TryParseHouseType1(huseType, ref data);
            }
            #endregion
            #region 楼盘楼层 楼层及总数在一起										
            string tempp = string.Empty;
            if (FFHelper.TrySubString1(tempHtml, "所在楼层：", 20, TagConst.tdHtmlEndMark, out tempp))
            {
                int proFloor = 0;
                // Plain integer parsing after stripping tags. Text that is not a bare number
                // leaves the floor at 0.
                int.TryParse(FFHelper.ClearHTML(tempp), out proFloor);
                data.HouseFloor.ProFloor = proFloor;
            }
            if (FFHelper.TrySubString1(tempHtml, "楼层总数：", 20, TagConst.tdHtmlEndMark, out tempp))
            {
                int floorNum = 0;
                int.TryParse(FFHelper.ClearHTML(tempp), out floorNum);
                data.HouseFloor.FloorNum = floorNum;
            }
            #endregion
            #region 楼盘地址
            string area = string.Empty;//区域地段
            if (FFHelper.TrySubString1(tempHtml, "区域地段：", 10, TagConst.tdHtmlEndMark, out area))
            {
                // The lookup is narrowed past a ">" before splitting. The remaining text is split
                // on tabs, with the first segment going to Wymc and the second to CommName. With
                // one segment only Wymc is set.
                if (FFHelper.TrySubString3(area, ">", "", out area))
                {
                    var segs = area.Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (segs.Length > 0)
                    {
                        data.Wymc = FFHelper.ClearHTML(segs[0]);
                    }
                    if (segs.Length > 1)
                    {
                        data.CommName = FFHelper.ClearHTML(segs[1]);
                    }
                }
            }
            // "区：" is a short label. It matches the first such ending in the slice.
            if (FFHelper.TrySubString1(tempHtml, "区：", 10, TagConst.tdHtmlEndMark, out area))
            {
                data.Address = FFHelper.ClearHTML(area);
            }
            // The page has no separate title field, so the address doubles as the title. Title is
            // empty when no address was found on a fresh object.
            data.Title = data.Address;
            #endregion
            #region 经纪人 再联电话旁边有写经纪人名字
            string broKey = string.Empty;
            if (FFHelper.TrySubString1(tempHtml, "人：", 10, TagConst.tdHtmlEndMark, out broKey))
            {
                data.CustomerData.Customer = FFHelper.ClearHTML(broKey);
            }

            #endregion
            #region 联系人电话
            string temp = string.Empty;
            if (FFHelper.TrySubString1(tempHtml, "号码：", 10, TagConst.tdHtmlEndMark, out temp))
            {
                //图片链接
                if (FFHelper.TrySubString1(temp, "src=\"", "\"", out temp))
                {
                    data.CustomerData.CustomerTelImgUrl = FFHelper.GetAbsoluteUrl(temp, context.PageUrl);
                }
            }
            #endregion
            if (context.IsBrowser)
            {
                #region 房龄
                string kwOne = "竣工时间";
                string houseAgeKeyword = string.Empty;
                if (FFHelper.TrySubString1(tempHtml, kwOne, 10, TagConst.tdHtmlEndMark, out houseAgeKeyword))
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(houseAgeKeyword);
                }
                #endregion
                #region 朝向
                string oriKey = string.Empty;
                if (FFHelper.TrySubString1(tempHtml, "向：", 10, TagConst.tdHtmlEndMark, out oriKey))
                {
                    data.HouseOri = FFHelper.ClearHTML(oriKey);
                }
                #endregion
                #region 装修程度
                string fitmentKeyword = string.Empty;
                if (FFHelper.TrySubString1(tempHtml, "装修程度：", 10, TagConst.tdHtmlEndMark, out fitmentKeyword))
                {
                    data.FitmentType = FFHelper.ClearHTML(fitmentKeyword);
                }
                #endregion
                #region 描述
                string descKey = string.Empty;
                if (FFHelper.TrySubString1(tempHtml, "其它说明：", 10, TagConst.tdHtmlEndMark, out descKey))
                {
                    data.Content = FFHelper.ClearHTML(descKey);
                }
                #endregion
                #region 图片
                // Photos are found across the whole document, not the table slice. Only img
                // elements whose id equals "view_img" are kept.
                foreach (var retHti in context.HtmlDocument.GetElementsByTagName(TagConst.imgTag))
                {

                    if (FFHelper.EqualsString(retHti.Id, "view_img"))
                    {
                        var img = PerDataExtracter.ParseHouseImageByImageHtmlElement(retHti);
                        img.Image = FFHelper.GetAbsoluteUrl(img.Image, context.PageUrl);
                        data.AddPictureByHouseImage(img);
                    }
                }
                #endregion
            }
        }
    }
}
