using HouseClient.Collect.Import;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using System;
using System.Collections.Generic;

namespace HouseClient.WebInfoImport.Website
{
    /// <summary>
    /// Collects listing rows from a paged table whose tbody is found by "houselist" and hands each
    /// row to the owning WebInfoImportBase.
    /// </summary>
    public class JikejiaImport
    {
        public WebInfoImportBase WebInfoImport = null;
        public bool IsJikejia = false;

        public JikejiaImport(WebInfoImportBase webInfoImport)
        {
            this.WebInfoImport = webInfoImport;

        }


        /// <summary>
        /// 预览下一页数据
        /// </summary>
        public virtual void NextPage(string startPage, HouseDataSubType subtype, HouseDataType dataType)
        {
            HtmlDocument htmlDoc = null;
            string nextUrl = startPage;
            
            // The first pass runs with htmlDoc null, so startPage is always fetched; later passes
            // run only while the downloaded page yields a next-page link.
            while (htmlDoc == null || this.TryGegNextPageUrl(htmlDoc, subtype, dataType, out nextUrl))
            {
                // A failed download or parse is logged and paging of this listing stops.
                try
                {
                    string html = this.WebInfoImport.HousePost.PostHelper.DownloadString(nextUrl);
                    htmlDoc = HtmlDocument.Create(html);

                    HtmlElement tbody = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.AllChild, "tbody", "houselist", ref tbody))
                    {
                        foreach (HtmlElement item in tbody.GetElementsByTagName("tr"))
                        {
                            HtmlElement htmlA = null;
                            List<HtmlElement> lst = item.GetElementsByTagName("a");
                            // Only the first link whose href contains ".shtml" counts; rows with
                            // no such link are skipped.
                            foreach (var data in lst)
                            {
                                string strhref = data.GetAttributeString("href", "");
                                if (FFHelper.ContainsString(strhref, ".shtml"))
                                {
                                    htmlA = data;
                                    break;
                                }
                            }
                            if (htmlA != null)
                            {
                                string url = htmlA.GetAttributeString("href", string.Empty);
                                string simpleInfo = htmlA.Text;
                                string strKey = simpleInfo;
                                // Rows with empty link text or empty href are dropped, so no item
                                // is added without a key and url.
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
                                    // The item is stored before the handler is told, so the
                                    // handler sees it already in ImportData.
                                    this.WebInfoImport.ImportData.Add(importData);

                                    this.WebInfoImport.GetNewViewDataHandler(importData);
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    RemindLogManager.Error("JikejiaImport NextPage error", ex);
                    break;
                }

                // Waits three seconds after every page to space out requests.
                SimpleThread.SleepBySeconds(3);
            }
        }


        /// <summary>
        /// Returns false when no "下一页" link is found or its href is empty, which ends paging; url
        /// is then empty.
        /// </summary>
        public virtual bool TryGegNextPageUrl(HtmlDocument htmlDoc, HouseDataSubType subType, HouseDataType dataType,out string url)
        {
            url = string.Empty;
            HtmlElement htmlA = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.AllChild, "a", "下一页", ref htmlA))
            {
                string strHref=htmlA.GetAttributeString("href", "");
                if (!string.IsNullOrEmpty(strHref))
                {
                    url =htmlA.GetAttributeString("href", string.Empty);
                }
            }

            // The href is used as given, with no base url applied.
            return !string.IsNullOrEmpty(url);
        }

    }
}
