/*
 * Reads one listing page from the Yuyao property site into a HouseData object (title, price,
 * layout, area, floor, fitment, age, orientation, community, address, facilities, contact,
 * description, photos). A page can reach the shared static parser in three ways: from a WinForms
 * browser, from an IDddWebBrowser, or by downloading a URL with HttpClient. Each entry point
 * builds a CollectContext with UTF-8 encoding and hands it to GetData(CollectContext, HouseData),
 * which fills the object passed in. The description and photos are read only when the context is
 * marked IsBrowser. The URL path always sets IsBrowser, so it collects them too.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Web;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using System.Text;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// 余姚房产（余姚二手房，出租新房）
    /// </summary>
    public class EyuyaoSpiderForBrowser : HouseData
    {
        /// <summary>
        /// Wraps the abstract browser in a UTF-8 context and parses into this instance.
        /// </summary>
        public override void GetData(IDddWebBrowser browser)
        {
            CollectContext collectContext = new CollectContext(browser, Encoding.UTF8);
            GetData(collectContext, this);
        }

        /// <summary>
        /// Sell and rent pages share one layout, so both overrides go through the same browser
        /// path. The parser then decides DataType from the price label.
        /// </summary>
        public override void GetSellData(System.Windows.Forms.WebBrowser browser)
        {
            GetData(browser);
        }

        public override void GetRentData(System.Windows.Forms.WebBrowser browser)
        {
            GetData(browser);
        }

        public void GetData(System.Windows.Forms.WebBrowser browser)
        {
            CollectContext collectContext = new CollectContext(browser, Encoding.UTF8);//检测页面编码
            GetData(collectContext, this);
        }

        /// <summary>
        /// The literal "Supported" acts as a probe and leaves the object untouched. Any other value
        /// is recorded as CurrentUrl before downloading, so CurrentUrl always names the page being
        /// parsed.
        /// </summary>
        public override void GetDataByUrl(string url)
        {
            if (FFHelper.EqualsString(url, "Supported"))
            {
                //支持，不做处理
            }
            else
            {
                CurrentUrl = url;
                GetData(url);
            }
        }

        /// <summary>
        /// 获取出售和出租信息
        /// </summary>
        /// <param name="url"></param>
        public void GetData(string url)
        {
            // Downloads the page itself instead of reading a live browser, then builds the context
            // by hand. IsBrowser is set to true so the description and photo sections still run.
            // The document is parsed here, so the null check in the static parser is skipped.
            HousePostData postData = new HousePostData(Encoding.UTF8, new HttpClient());
            string html = postData.DownloadString(url);

            var collectContext = new CollectContext();
            collectContext.IsBrowser = true;
            collectContext.PageUrl = url;
            collectContext.Html = html;
            collectContext.HtmlDocument = HtmlDocument.Create(collectContext.Html);
            collectContext.Encoding = Encoding.UTF8;//检测页面编码
            GetData(collectContext, this);
        }

        /// <summary>
        /// 通用
        /// </summary>
        /// <param name="context"></param>
        /// <param name="data"></param>
        public static void GetData(CollectContext context, HouseData data)
        {
            #region 如果指定了HTML文件，并且没有HTML文档，这里创建
            // Contexts built from a URL or raw HTML may carry only Html. The document is built
            // lazily here because every element lookup below needs it.
            if (context.HtmlDocument == null)//由于没指定，这里需要根据HTML创建。
            {
                context.HtmlDocument = HtmlDocument.Create(context.Html);
            }
            #endregion
            HtmlElement tempHE = null;
            #region 房屋标题
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, TagConst.divTag, "fdc-title", ref tempHE))
            {
                data.Title = tempHE.Text.Trim();
            }
            #endregion
            #region 基本参数
            HtmlElement dlCommBase = null;
            // Every basic field is cut from the HTML of the single "finfo-content" div by label
            // text. If that div is missing, none of the fields below the title are set.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, TagConst.divTag, "finfo-content", ref dlCommBase))
            {
                string tempSt = string.Empty;
                //租金
                if (FFHelper.TrySubString1(dlCommBase.HTML, "租</i>金：", "</em>", out tempSt))
                {
                    data.DataType = HouseDataType.Rent;
                    PerDataExtracter.TryParsePrice(tempSt, ref data);
                }
                //总价
                if (FFHelper.TrySubString1(dlCommBase.HTML, "总</i>价：", "</em>", out tempSt))
                {
                    data.DataType = HouseDataType.Sell;
                    PerDataExtracter.TryParsePrice(tempSt, ref data);
                }
                //户型  label,/label
                string retHouseType = string.Empty;
                // The short labels "型：", "层：", "修：" and "向：" match only their final characters.
                // Each grabs the first occurrence in the div up to "</label>".
                if (FFHelper.TrySubString1(dlCommBase.HTML, "型：", "</label>", out retHouseType))
                {
                    PerDataExtracter.TryParseHouseType1(retHouseType, ref data);
                }

                //建筑面积
                string retHuoseLinZe = string.Empty;
                if (FFHelper.TrySubString1(dlCommBase.HTML, "建筑面积：", "</label>", out retHuoseLinZe))
                {
                    PerDataExtracter.TryParseBuildArea(retHuoseLinZe, ref data);
                }
                //楼层
                string floorNum = string.Empty;
                if (FFHelper.TrySubString1(dlCommBase.HTML, "层：", "</label>", out floorNum))
                {
                    PerDataExtracter.TryParseHouseFloor(floorNum, ref data);
                }
                //装修
                string repairKey = string.Empty;
                if (FFHelper.TrySubString1(dlCommBase.HTML, "修：", "</label>", out repairKey))
                {
                    data.FitmentType = FFHelper.ClearHTML(repairKey);
                }
                //房龄
                string yeakKey = string.Empty;
                if (FFHelper.TrySubString1(dlCommBase.HTML, "建筑年代：", "</label>", out yeakKey))
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(yeakKey);
                }
                //朝向
                string oriKey = string.Empty;
                if (FFHelper.TrySubString1(dlCommBase.HTML, "向：", "</label>", out oriKey))
                {
                    data.HouseOri = FFHelper.ClearHtmlAndStrings(oriKey, "暂无", "未知");
                }
                //小区名称
                string communityKeyword = string.Empty;
                if (FFHelper.TrySubString1(dlCommBase.HTML, "小区名称：", "</label>", out communityKeyword))
                {
                    data.AreaName = FFHelper.ClearHTML(communityKeyword);
                }
                //地址
                if (FFHelper.TrySubString1(dlCommBase.HTML, "小区地址：", "</label>", out communityKeyword))
                {
                    data.Address = FFHelper.ClearHTML(communityKeyword);
                }
                //房屋配置
                string houseHave = string.Empty;
                // The list is cleared first, so parsing the same object twice does not duplicate
                // entries. The text is split on ASCII commas with empty pieces dropped; for
                // example, "a,b,,c" gives three items.
                if (FFHelper.TrySubString1(dlCommBase.HTML, "设施：", "</label>", out houseHave))
                {
                    data.RentData.HouseHave.Clear();
                    houseHave = FFHelper.ClearHTML(houseHave);
                    data.RentData.HouseHave.AddRange(houseHave.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                }
            }

            #endregion
            #region 建筑位置
            // This value is fixed for every listing from this site rather than read from the page.
            data.Wymc = "余姚";

            #endregion
            #region 联系人电话
            HtmlElement telkKey = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, TagConst.divTag, "tel", ref telkKey))
            {
                data.CustomerData.CustomerTel = telkKey.Text.Trim();
            }
            #endregion
            #region 联系人 header-img
            HtmlElement contactKey = null;

            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, TagConst.aTag, "header-img", ref contactKey))
            {
                data.CustomerData.Customer = contactKey.Text.Trim();
            }
            #endregion
            // Description and photos are read only for browser-backed contexts. Any other context
            // leaves Content and the pictures as they were.
            if (context.IsBrowser)
            {
                #region 描述
                HtmlElement dinfoKey = null;

                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, TagConst.divTag, "desc", ref dinfoKey))
                {
                    // Keeps the inner HTML, markup included, rather than plain text.
                    data.Content = dinfoKey.HTML.Trim();
                }
                #endregion
                #region 图片
                HtmlElement houseImage = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, TagConst.divTag, "desc-pic", ref houseImage))
                {
                    var images = houseImage.GetElementsByTagName(TagConst.imgTag);
                    foreach (var retHti in images)
                    {
                        HouseImage img = PerDataExtracter.ParseHouseImageByImageHtmlElement(retHti);
                        // Relative image paths are resolved against the listing page URL before
                        // they are stored.
                        img.Image = FFHelper.GetAbsoluteUrl(img.Image, context.PageUrl);
                        data.AddPictureByHouseImage(img);
                    }
                }
                #endregion
            }
        }
    }
}
