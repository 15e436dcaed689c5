/*
 * Collects the broker's own published listings from a property site's back office and feeds them
 * into the import pipeline. It also converts single listing pages into house data. LoadViewList
 * picks one of two page layouts from the post object's IsNewVersion flag and reads the sale, rent
 * and shop/office pages in turn. NextPage1 parses the older list layout and NextPage2 the newer
 * table layout. Both store each listing in ImportData and announce it through
 * GetNewViewDataHandler. LoadViewDataOverHandler runs only after every selected page has been
 * read. GetCurrentHouseData handles one downloaded listing page and can stop so the user can solve
 * a verification code.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Web;

using Cookie = System.Net.Cookie;
using System.Net;
using System.Windows.Forms;
using System.IO;



using System.Dynamic;


using HouseClient.WebInfoExtracter.Website;
using HouseClient.Collect.Website;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using HtmlElement = Openlab.Utils.Html.HtmlElement;
using HtmlDocument = Openlab.Utils.Html.HtmlDocument;
using HouseClient.Collect.Import;

namespace HouseClient.WebInfoImport.Website
{
    /// <summary>
    /// Import source built with a subtype filter; the base's SubTypeList decides which list pages
    /// LoadViewList fetches and, on the older layout, which shop or office rows are kept.
    /// </summary>
    public class AnjukeImport2: Collect.Import.WebInfoImportBase
    {
        #region 构造函数
        public AnjukeImport2(string key,List<HouseDataSubType> subTypeList)
            : base(key, subTypeList)
        { 
        }


        /// <summary>
        /// The three list addresses are empty until LoadViewList runs. They are assigned again on
        /// every call, so they always hold the addresses of the layout chosen by the latest call.
        /// </summary>
        private string _rentUrl = string.Empty;
        private string _sellUrl = string.Empty;
        private string _shop_office_Url = string.Empty;
        #endregion

        #region 抓取当前发布信息
        /// <summary>
        /// 获取当前发布信息
        /// </summary>
        public override void LoadViewList()
        {
            // Requires _housePost to be a PostAnjuke. The as-cast gives null for any other type,
            // and reading IsNewVersion would then throw before any page is fetched.
            PostAnjuke p = _housePost as PostAnjuke;

            if (p.IsNewVersion)
            {
                _sellUrl = "http://vip.anjuke.com/combo/broker/manage/ajk/v2/";
                _rentUrl = "http://vip.anjuke.com/combo/broker/manage/hz/v2/?from=V1";
                _shop_office_Url = "http://vip.anjuke.com/combo/broker/manage/jp/";

                // Sale listings are read before rent ones, each with the House default, so sale
                // items reach ImportData first.
                if (SubTypeList.Contains(HouseDataSubType.House)) {
                    NextPage2(_sellUrl, false, HouseDataType.Sell);
                    NextPage2(_rentUrl, false, HouseDataType.Out);

                }


                // Shops and offices share one page, fetched once when either subtype is selected.
                // Out is only the default type; the parser can change type and subtype per row.
                if (SubTypeList.Contains(HouseDataSubType.Shop) || SubTypeList.Contains(HouseDataSubType.Office))
                {
                    NextPage2(_shop_office_Url, true, HouseDataType.Out);
                }
            }
            else
            {
                _sellUrl = "http://my.anjuke.com/ajkbroker/user/manage/proplist/ajk/";
                _rentUrl = "http://my.anjuke.com/ajkbroker/user/manage/proplist/hz/";
                _shop_office_Url = "http://my.anjuke.com/ajkbroker/combo/broker/manage/jp/";
                // The older layout keeps the same order as the newer one: sale, then rent, then
                // the shared shop/office page.
                if (SubTypeList.Contains(HouseDataSubType.House))
                {
                    NextPage1(_sellUrl, false, HouseDataType.Sell);

                    NextPage1(_rentUrl, false, HouseDataType.Out);

                }
                if (SubTypeList.Contains(HouseDataSubType.Shop) || SubTypeList.Contains(HouseDataSubType.Office))
                {
                    NextPage1(_shop_office_Url, true, HouseDataType.Out);
                }
            }

            

            
            // Runs only after every NextPage call has returned. Pages that failed were logged
            // inside those calls and do not stop this signal.
            LoadViewDataOverHandler();

        }


        /// <summary>
        /// Reads only the start page. The page is attempted once; a failed download is logged and
        /// the import goes on.
        /// </summary>
        private void NextPage1(string startPage, bool isShopOffice, HouseDataType dataType)
        {
            // Keeps the caller's default, because the dataType parameter is overwritten for
            // individual rows below.
            HouseDataType pageType = dataType;
            HtmlDocument document = null;
            bool attempted = false;
            while ( document == null && !attempted)
            {
                attempted = true;
                try
                {
                    string html = HousePost.PostHelper.DownloadString(startPage);

                    document = HtmlDocument.Create(html);

                        // Only ul elements whose class matches "listbody clearfix" hold listings,
                        // and each li inside is one listing.
                        foreach (var item in document.GetElementsByTagName("ul"))
                        {
                            if (!item.CssClass.EqualsString("listbody clearfix"))
                            {
                                continue;
                            }
                            List<HtmlElement> items = item.GetElementsByTagName("li");

                            foreach (var house in items)
                            {
                                HtmlElement viewTitleLink = null;
                                // The anchor returned by TryGetTopHtmlElement is taken as the
                                // title link; a row without one is skipped.
                                if (OpenlabHtmlHelper.TryGetTopHtmlElement(house, "a", ref viewTitleLink))
                                {

                                    string flink = viewTitleLink.GetAttributeString("href", string.Empty);
                                    string title = viewTitleLink.Text;
                                    // The row's text with HTML removed becomes SimpleInfo. A row
                                    // with empty text or an empty href is dropped by the check
                                    // below.
                                    string housedata = house.Text.ClearHTML();

                                    if (!string.IsNullOrEmpty(housedata) && !string.IsNullOrEmpty(flink))
                                    {

                                        HouseDataSubType subtype = HouseDataSubType.House;
                                        // Resets the type for every row. For example, a "[铺售]" row
                                        // sets Sell; without this reset, a following unmarked row
                                        // on a rent page would also be stored as Sell.
                                        dataType = pageType;
                                        if (isShopOffice)
                                        {
                                            // A title marked "[铺" is a shop: "[铺售]" means Sell and
                                            // any other shop tag means Out. When Shop is not in
                                            // SubTypeList, continue skips to the next li without
                                            // adding the row.
                                            if (title.ContainsString("[铺"))
                                            {
                                                subtype = HouseDataSubType.Shop;

                                                if (SubTypeList.Contains(HouseDataSubType.Shop))
                                                {
                                                    if (title.ContainsString("[铺售]"))
                                                    {
                                                        dataType = HouseDataType.Sell;
                                                    }
                                                    else
                                                    {
                                                        dataType = HouseDataType.Out;
                                                    }
                                                }
                                                else
                                                {
                                                    continue;
                                                }
                                            }
                                            // The office check runs after the shop check, so a
                                            // title carrying both markers ends up as Office and
                                            // follows the Office filter. Titles with neither
                                            // marker stay House with the page's default type.
                                            if (title.ContainsString("[楼"))
                                            {
                                                subtype = HouseDataSubType.Office;

                                                if (SubTypeList.Contains(HouseDataSubType.Office))
                                                {
                                                    if (title.ContainsString("[楼售]"))
                                                    {
                                                        dataType = HouseDataType.Sell;
                                                    }
                                                    else
                                                    {
                                                        dataType = HouseDataType.Out;
                                                    }
                                                }
                                                else {
                                                    continue;
                                                }
                                            }
                                        }

                                        var importDataItem = new ImportDataItem();

                                        importDataItem.ViewData = new Collect.Import.ViewData()
                                        {
                                            Url = flink,
                                            SimpleInfo = housedata,
                                            SubType = subtype,
                                            Type = dataType
                                        };

                                        ImportData.Add(importDataItem);
                                        // Each item is stored and handed to listeners immediately,
                                        // so consumers see listings while the page is still being
                                        // parsed.
                                        GetNewViewDataHandler(importDataItem);



                                    }
                                }
                            }
                        }
                    
                }
                catch (Exception ex)
                {
                    // Any download or parse error is logged and the method returns after the
                    // pause. Items already added from this page stay in ImportData.
                    RemindLogManager.Error("GanjiVipImport NextPage error", ex);
                }
                #region 暂停爬取速度

                // The 3-second pause runs after the single attempt whether it failed or not, which
                // spaces out consecutive list requests.
                SimpleThread.SleepBySeconds(3);

                #endregion

            }
        }
        /// <summary>
        /// Reads the start page of the newer layout once, using the same single-attempt loop,
        /// logging and pause as NextPage1.
        /// </summary>
        private void NextPage2(string startPage, bool isShopOffice, HouseDataType dataType)
        {
            // Holds the page default, which is restored into dataType for every row.
            HouseDataType pageType = dataType;
            HtmlDocument document = null;
            bool attempted = false;
            while (document == null && !attempted)
            {
                attempted = true;
                try
                {
                    string html = HousePost.PostHelper.DownloadString(startPage);

                    document = HtmlDocument.Create(html);

                    HtmlElement spreadHouseTable = null;
                    // Listings sit in the table found by "comboSpreadHouse". If that table is
                    // absent, nothing is added and no error is logged.
                    if (OpenlabHtmlHelper.TryGetHtmlElement(document, TryGetHEByTagEnum.AttributeFull, "table", "comboSpreadHouse", ref spreadHouseTable))
                    {
                        foreach (var item in spreadHouseTable.GetElementsByTagName("tr"))
                        {
                            // Only rows with a non-empty id attribute are treated as listings.
                            if (string.IsNullOrEmpty(item.GetAttributeString("id", string.Empty)))
                            {
                                continue;
                            }
                           

                            HtmlElement viewTitleLink = null;
                            if (OpenlabHtmlHelper.TryGetTopHtmlElement(item, "a", ref viewTitleLink))
                            {

                                string flink = viewTitleLink.GetAttributeString("href", string.Empty);
                                string title = viewTitleLink.Text;
                                string housedata = "";
                                HtmlElement houseDataElement = null;
                                // The row's p element, if present, supplies the detail text;
                                // otherwise the detail part stays empty.
                                if (OpenlabHtmlHelper.TryGetTopHtmlElement(item, "p", ref houseDataElement))
                                {
                                    housedata = houseDataElement.Text;
                                }
                                // SimpleInfo becomes "title - detail", for example "A - " when
                                // there is no p. Because the separator is always added, housedata
                                // is never empty, so only an empty href drops a row.
                                housedata = title + " - " + housedata;
                                 HouseDataSubType subtype = HouseDataSubType.House;
                                dataType = pageType;
                        
                                            // Classification reads the combined text. "铺售" gives
                                            // Shop with Sell, and "铺租" gives Shop with Out.
                                            // Anything else stays House with the page default, so
                                            // a row on the sale page containing "铺租" is stored as
                                            // a shop for rent.
                                            if (housedata.ContainsString("铺售"))
                                            {
                                                subtype = HouseDataSubType.Shop;
                                                dataType = HouseDataType.Sell;
                                                
                                            }
                                            else if (housedata.ContainsString("铺租"))
                                            {
                                                subtype = HouseDataSubType.Shop;
                                                dataType = HouseDataType.Out;
                                            }
                                        

                                        if (!string.IsNullOrEmpty(housedata) && !string.IsNullOrEmpty(flink))
                                    {
                                        var importDataItem = new ImportDataItem();

                                        importDataItem.ViewData = new Collect.Import.ViewData()
                                        {
                                            Url = flink,
                                            SimpleInfo = housedata,
                                            SubType = subtype,
                                            Type = dataType
                                        };

                                        ImportData.Add(importDataItem);
                                        GetNewViewDataHandler(importDataItem);



                                    }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and the method returns after the pause; rows already added
                    // are kept.
                    RemindLogManager.Error("GanjiVipImport NextPage error", ex);
                }
                #region 暂停爬取速度

                SimpleThread.SleepBySeconds(3);

                #endregion

            }
        }

        protected override HouseData GetCurrentHouseData(string url, string html)
        {

            #region 暂停抓取速度

            // Every conversion waits 10 seconds before touching the page.
            SimpleThread.SleepBySeconds(10);

            #endregion


            // When the page asks for a verification code, the URL is opened through
            // HouseGlobal.OpenUrl. The modal message box then blocks this thread until the user
            // confirms. The page is downloaded again, and that html replaces the one passed in.
            if (VerifyCodeForm.NeedVerifyCode(html))
            {
                HouseGlobal.OpenUrl(url);
                MessageBox.Show("请在打开的页面输入验证码后，再点击[确定].");
                html = AnjukeSpiderForBrowser.Download(url);
            }
            {
                // Each result gets a new GUID id. SetData receives the url and the html, which may
                // be the re-downloaded html.
                AnjukeSpiderForBrowser data = new AnjukeSpiderForBrowser();
                data.Id = Guid.NewGuid().ToString();
                data.SetData(url, html);
                return data;
            }
          
        }
        #endregion
    }
}
