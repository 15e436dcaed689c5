/*
 * Reads the broker's listings from list pages per property subtype and turns each into an import
 * item. TC58vipImport.LoadViewList checks the selected subtypes in a fixed order: house, office,
 * shop, factory. For each one it either delegates to a TC58vipJikejiaImport helper, when the post
 * reports IsJikejiaUser, or pages through the list kinds chosen in SpreadInventoryList with its
 * own NextPage. NextPage and TryGegNextPageUrl alternate: one page is parsed, then the next-page
 * link found in it decides whether another page is fetched. Completion is signalled only after
 * every subtype is done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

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
    /// Holds the list addresses for the Jikejia route and maps each subtype to one call of the
    /// inherited NextPage. The methods are virtual so a subclass can change which addresses are
    /// read.
    /// </summary>
    public class TC58vipJikejiaImport : JikejiaImport
    {
        #region 抓取当前发布信息



        /// <summary>
        /// These fields are public and assignable, so a caller can swap an address before the
        /// NextPage methods run.
        /// </summary>
        public string _rentRootUrl = "http://vip.anjuke.com/zf58/kcfy58";
        public string _sellRootUrl = "http://vip.anjuke.com/esf58/kcfy58";
        public string _Offic_RootUrl = "http://vip.anjuke.com/jp58/kcfyxz58";
        public string _Shop_RootUrl = "http://vip.anjuke.com/jp58/kcfysp58";
        public string _Factory_RootUrl = "http://vip.anjuke.com/jp58/kcfycf58";



        public TC58vipJikejiaImport(Collect.Import.WebInfoImportBase webInfoImport)
            : base(webInfoImport)
        {
        }



        /// <summary>
        /// Reads rent before sale, both as House.
        /// </summary>
        public virtual void NextPageHouse()
        {
            NextPage(_rentRootUrl, HouseDataSubType.House, HouseDataType.Out);

            NextPage(_sellRootUrl, HouseDataSubType.House, HouseDataType.Sell);
        }

        /// <summary>
        /// The office, shop and factory lists are each read as rent (Out) only; no sale list is
        /// requested for these subtypes.
        /// </summary>
        public virtual void NextPageOffice()
        {
           

            NextPage(_Offic_RootUrl, HouseDataSubType.Office, HouseDataType.Out);
        }

        public virtual void NextPageShop()
        {
           

            NextPage(_Shop_RootUrl, HouseDataSubType.Shop, HouseDataType.Out);
        }
        public virtual void NextPageFactory()
        {
          

            NextPage(_Factory_RootUrl, HouseDataSubType.Factory, HouseDataType.Out);
        }
        #endregion
    }

    /// <summary>
    /// Import source filtered by subtype and by inventory kind, with an alternative route through
    /// the Jikejia helper.
    /// </summary>
    public class TC58vipImport : Collect.Import.WebInfoImportBase
    {
        /// <summary>
        /// Created once in the constructor with this instance. Its IsJikejia flag is refreshed at
        /// the start of each LoadViewList when the post is a JikejiaPost.
        /// </summary>
        TC58vipJikejiaImport _jikejiaImport = null;

        #region 构造函数
        public TC58vipImport(string key, List<SpiderType> spiderTypeList, List<HouseDataSubType> subTypeList, List<SpreadInventoryEnum> spreadInventoryList)
            : base(key, spiderTypeList, subTypeList, spreadInventoryList)
        {
            Encoding = Encoding.UTF8;
            _jikejiaImport = new TC58vipJikejiaImport(this);
        }
        #endregion

        /// <summary>
        /// Each subtype has a "fangyuan" and a "youxian" list address. These are selected by
        /// SpreadInventoryEnum.Fangyuan and SpreadInventoryEnum.Youxian, and the number in each
        /// path is fixed per list.
        /// </summary>
        private string _rent_RootUrl = "http://fang.vip.58.com/fangyuan/8/";
        private string _rentYouxian_RootUrl = "http://fang.vip.58.com/youxian/8/";

        private string _sell_RootUrl = "http://fang.vip.58.com/fangyuan/12/";
        private string _sellYouxian_RootUrl = "http://fang.vip.58.com/youxian/12/";

        private string _Offic_RootUrl = "http://fang.vip.58.com/fangyuan/13/";
        private string _OfficYouxian_RootUrl = "http://fang.vip.58.com/youxian/13/";

        private string _Shop_RootUrl = "http://fang.vip.58.com/fangyuan/14/";
        private string _ShopYouxian_RootUrl = "http://fang.vip.58.com/youxian/14/";

        private string _Factory_RootUrl = "http://fang.vip.58.com/fangyuan/15/";
        private string _FactoryYouxian_RootUrl = "http://fang.vip.58.com/youxian/15/";
        #region 抓取当前发布信息
        /// <summary>
        /// 获取当前发布信息
        /// </summary>
        public override void LoadViewList()
        {
            JikejiaPost jikejiaPost = HousePost as JikejiaPost;
            // When HousePost is not a JikejiaPost, IsJikejia keeps whatever value it already held,
            // so the route may carry over from an earlier call.
            if (jikejiaPost != null)
            {
                _jikejiaImport.IsJikejia = jikejiaPost.IsJikejiaUser;
            }
            #region 加载住宅发布列表


            if (SubTypeList.Contains(HouseDataSubType.House))
            {
                if (_jikejiaImport.IsJikejia)
                {
                    _jikejiaImport.NextPageHouse();
                }
                else
                {
                    // If both inventory kinds are selected, both lists are read, Youxian first. If
                    // neither is selected, this subtype adds nothing.
                    if (SpreadInventoryList.Contains(SpreadInventoryEnum.Youxian))
                    {
                        NextPage(_rentYouxian_RootUrl, HouseDataSubType.House, HouseDataType.Out);
                        NextPage(_sellYouxian_RootUrl, HouseDataSubType.House, HouseDataType.Sell);
                    }
                    if (SpreadInventoryList.Contains(SpreadInventoryEnum.Fangyuan))
                    {
                        NextPage(_rent_RootUrl, HouseDataSubType.House, HouseDataType.Out);
                        NextPage(_sell_RootUrl, HouseDataSubType.House, HouseDataType.Sell);
                    }
                }
            }
          

            if (SubTypeList.Contains(HouseDataSubType.Office))
            {
                if (_jikejiaImport.IsJikejia)
                {
                    _jikejiaImport.NextPageOffice();
                }
                else
                {
                    if (SpreadInventoryList.Contains(SpreadInventoryEnum.Youxian))
                    {
                        NextPage(_OfficYouxian_RootUrl, HouseDataSubType.Office, HouseDataType.Out);
                    }
                    if (SpreadInventoryList.Contains(SpreadInventoryEnum.Fangyuan))
                    {
                        NextPage(_Offic_RootUrl, HouseDataSubType.Office, HouseDataType.Out);
                    }
                }
            }

            if (SubTypeList.Contains(HouseDataSubType.Shop))
            {
                if (_jikejiaImport.IsJikejia)
                {
                    _jikejiaImport.NextPageShop();
                }
                else
                {
                    if (SpreadInventoryList.Contains(SpreadInventoryEnum.Youxian))
                    {
                        NextPage(_ShopYouxian_RootUrl, HouseDataSubType.Shop, HouseDataType.Out);
                    }
                    if (SpreadInventoryList.Contains(SpreadInventoryEnum.Fangyuan))
                    {
                        NextPage(_Shop_RootUrl, HouseDataSubType.Shop, HouseDataType.Out);
                    }
                }
            }

            if (SubTypeList.Contains(HouseDataSubType.Factory))
            {
                if (_jikejiaImport.IsJikejia)
                {
                    _jikejiaImport.NextPageFactory();
                }
                else
                {
                    if (SpreadInventoryList.Contains(SpreadInventoryEnum.Youxian))
                    {
                        NextPage(_FactoryYouxian_RootUrl, HouseDataSubType.Factory, HouseDataType.Out);
                    }
                    if (SpreadInventoryList.Contains(SpreadInventoryEnum.Fangyuan))
                    {
                        NextPage(_Factory_RootUrl, HouseDataSubType.Factory, HouseDataType.Out);
                    }
                }
            }
            #endregion
            // Runs after every selected subtype has been read; failed lists ended their own paging
            // and do not prevent this call.
            LoadViewDataOverHandler();
        }

        private void NextPage(string startPage, HouseDataSubType subtype, HouseDataType dataType)
        {
            HtmlDocument document = null;

            string currPageUrl = startPage;

            // currPageUrl starts at startPage. Later passes use the address TryGegNextPageUrl
            // writes, which is built against startPage rather than the page just read.
            while (document == null || TryGegNextPageUrl(document, subtype, dataType,startPage, out currPageUrl))
            {
                try
                {
                    string html = HousePost.PostHelper.DownloadString(currPageUrl);

                    document = HtmlDocument.Create(html);

                    // A ul with class "infor_tab" anywhere on the page marks the Youxian layout;
                    // otherwise listings are read from h2 headings.
                    bool isYouxian = false;


                    foreach (var item in document.GetElementsByTagName("ul"))
                    {
                        if (item.CssClass.EqualsString("infor_tab"))
                        {
                            isYouxian = true;
                            break;
                        }
                    }

                    if (isYouxian)
                    {
                        foreach (var item in document.GetElementsByTagName("ul"))
                        {
                            if (item.CssClass.EqualsString("infor_tab"))
                            {
                                List<HtmlElement> list = item.GetElementsByTagName("li");

                                // Only the second li of each tab list is read as the listing. A
                                // list with one item is skipped, and a list with five items still
                                // yields one listing.
                                if (list.Count > 1)
                                {
                                    HtmlElement currHouse = list[1];

                                    HtmlElement viewTitleLink = null;

                                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(currHouse, "a", ref viewTitleLink))
                                    {

                                        string flink = viewTitleLink.GetAttributeString("href", string.Empty);
                                        string title = viewTitleLink.Text;
                                        string housedata = currHouse.Text.ClearHTML();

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
                    }
                    else
                    {
                        foreach (var item in document.GetElementsByTagName("h2"))
                        {
                            if (item.CssClass.EqualsString("fangchan_removeBr"))
                            {
                                var items = item.GetElementsByTagName("a");

                                HtmlElement viewTitleLink = null;
                                if (items.Count > 0)
                                {
                                    // The last anchor inside the heading is taken as the title
                                    // link, and the heading's whole text becomes SimpleInfo.
                                    viewTitleLink = items[items.Count - 1];
                                }
   
                                if (viewTitleLink != null)
                                {

                                    string flink = viewTitleLink.GetAttributeString("href", string.Empty);
                                    string title = viewTitleLink.Text;
                                    string housedata = item.Text.ClearHTML();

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
                }
                catch (Exception ex)
                {
                    // A failed page is logged and paging of this listing stops.
                    RemindLogManager.Error("GanjiVipImport NextPage error", ex);
                    break;
                }
                #region 暂停爬取速度

                SimpleThread.SleepBySeconds(3);

                #endregion

            }
        }

        private bool TryGegNextPageUrl(HtmlDocument htmlDoc, HouseDataSubType subType, HouseDataType dataType, string startUrl, out string url)
        {
            url = string.Empty;


            HtmlElement nextPageElement=null;

            // The first anchor whose text contains "下一页" gives the next page. If it is missing or
            // has an empty href, url stays empty and paging ends.
            if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.ContainsText, "a", "下一页", ref nextPageElement)) 
            {
                if (!string.IsNullOrEmpty(nextPageElement.GetAttributeString("href", "")))
                {
                    // The href is combined with the start URL, so every page's link is resolved
                    // against the first page's address.
                    url = FFHelper.CombineUrl1(startUrl, nextPageElement.GetAttributeString("href", string.Empty));

                }
            }
            return !string.IsNullOrEmpty(url);
        }
       
        protected override HouseData GetCurrentHouseData(string url, string html)
        {

            #region 暂停抓取速度

            // Every conversion waits 10 seconds first.
            SimpleThread.SleepBySeconds(10);

            #endregion



            {
                // Each result gets a new GUID id, and SetData receives the url and html unchanged;
                // no verification-code check is made here.
                TC58SpiderForBrowser data = new TC58SpiderForBrowser();
                data.Id = Guid.NewGuid().ToString();
                data.SetData(url, html);
                return data;
            }
          
        }
        #endregion
    }
}
