using HouseClient.Collect.Import;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using System;

namespace HouseClient.WebInfoImport.Website
{
    /// <summary>
    /// GanjiVipJkkejiaImport
    /// </summary>
    public class GanjiVipJkkejiaImport : JikejiaImport
    {
        /// <summary>
        /// Root pages for each listing kind; NextPageHouse and the other NextPage methods start
        /// paging from these.
        /// </summary>
        public string _rentRootUrl = "http://vip.anjuke.com/zfgj/jpf";
        public string _sellRootUrl = "http://vip.anjuke.com/esfgj/jpf";
        public string _Offic_RootUrl = "http://vip.anjuke.com/jpgj/jpfxz";
        public string _Shop_RootUrl = "http://vip.anjuke.com/jpgj/jpfsp";
        public string _Factory_RootUrl = "http://vip.anjuke.com/jpgj/jpfcf";

        public GanjiVipJkkejiaImport(WebInfoImportBase webInfoImport)
            : base(webInfoImport)
        {

        }


        /// <summary>
        /// 预览下一页数据
        /// </summary>
        public override void NextPage(string startPage, HouseDataSubType subtype, HouseDataType dataType)
        {
            HtmlDocument htmlDoc = null;
            string nextUrl = startPage;

            // Same paging rule as the base: startPage is fetched first, then the loop follows
            // next-page links until none remains.
            while (htmlDoc == null || this.TryGegNextPageUrl(htmlDoc, subtype, dataType, out nextUrl))
            {
                try
                {


                    string html = this.WebInfoImport.HousePost.PostHelper.DownloadString(nextUrl);
                    htmlDoc = HtmlDocument.Create(html);

                    HtmlElement tbody = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.AllChild, "tbody", "houselist", ref tbody))
                    {
                        foreach (HtmlElement item in tbody.GetElementsByTagName("tr"))
                        {
                            HtmlElement htmlDiv = null;
                            // Only the top div and its top link are used; rows without either are
                            // skipped.
                            if (OpenlabHtmlHelper.TryGetTopHtmlElement(item, "div", ref htmlDiv))
                            {
                                HtmlElement htmlA = null;
                                if (OpenlabHtmlHelper.TryGetTopHtmlElement(htmlDiv, "a", ref htmlA))
                                {
                                    string url = htmlA.GetAttributeString("href", string.Empty);
                                    // The short text is the whole div text, not only the link
                                    // text, so it can carry more than the title.
                                    string simpleInfo = htmlDiv.Text;
                                    string strKey = simpleInfo;
                                    if (!string.IsNullOrEmpty(strKey) && !string.IsNullOrEmpty(url))
                                    {

                                        ImportDataItem importData = new ImportDataItem();
                                        importData.ViewData = new ViewData()
                                        {
                                            Url = url,
                                            SimpleInfo = simpleInfo,
                                            SubType = subtype,
                                            Type = dataType
                                        };
                                        this.WebInfoImport.ImportData.Add(importData);

                                        this.WebInfoImport.GetNewViewDataHandler(importData);
                                    }
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // The logged message names JikejiaImport, so errors from this class share that
                    // log text.
                    RemindLogManager.Error("JikejiaImport NextPage error", ex);
                    break;
                }

                SimpleThread.SleepBySeconds(3);
            }

        }

        /// <summary>
        /// 住宅
        /// </summary>
        public virtual void NextPageHouse()
        {
            // Rent is walked to the end before sell starts, because each NextPage call blocks
            // until its paging finishes.
            this.NextPage(_rentRootUrl, HouseDataSubType.Residence, HouseDataType.Rent);
            this.NextPage(_sellRootUrl, HouseDataSubType.Residence, HouseDataType.Sell);
        }


        /// <summary>
        /// 写字楼
        /// </summary>
        public virtual void NextPageOffice()
        {
            // Offices, shops and factories are walked only as rentals.
            this.NextPage(_Offic_RootUrl, HouseDataSubType.HighRiseOffice, HouseDataType.Rent);
        }


        /// <summary>
        /// 商铺
        /// </summary>
        public virtual void NextPageShop()
        {
            this.NextPage(_Shop_RootUrl, HouseDataSubType.StoreAndShop, HouseDataType.Rent);
        }

        /// <summary>
        ///厂房
        /// </summary>
        public virtual void NextPageFactory()
        {
            this.NextPage(_Factory_RootUrl, HouseDataSubType.Factory, HouseDataType.Rent);
        }
    }
}
