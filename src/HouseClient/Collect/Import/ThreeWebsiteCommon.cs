/*
 * Parses a listing-management HTML page layout used by several sites. GetList turns table rows
 * into import items that carry a link and summary text. TryGegNextPageUrl finds the next-page link
 * so that a caller can keep paging from a start URL.
 */
using System;
using System.Collections.Generic;
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;
using HouseCommon;

namespace HouseClient.Collect.Import
{
    #region ThreeWebsiteCommon 58vip agent 赶集 共公部份操作
    public class ThreeWebsiteCommon
    {
        // 获取房源列表
        public static List<ImportDataItem> GetList(HtmlDocument htmlDoc, HouseClient.HouseDataSubType subType, HouseDataType dataType)
        {
            List<ImportDataItem> viewDataList = new List<ImportDataItem>();

            HtmlElement resultListEle = null;
            // Only the first table matched by attribute value is scanned. If no such table is
            // found the result is an empty list, not null.
            if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.AttributeValue, "table", "ui-table", ref resultListEle))
            {
                foreach (HtmlElement ele in resultListEle.GetElementsByTagName("tr"))
                {
                    // Keeps only rows whose markup contains both a checkbox and a data-id; rows
                    // missing either one are skipped.
                    if (ele.HTML.ContainsString("checkbox") == false || ele.HTML.ContainsString("data-id") == false)
                    {
                        continue;
                    }
                    HtmlElement infoEle = null;
                    HtmlElement topEle = null;
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(ele, "div", ref topEle))
                    {
                        List<HtmlElement> aList = topEle.GetElementsByTagName("a");
                        if (aList.Count > 0)
                        {
                            // The last anchor inside the row's top-level div is used as the
                            // listing link, and its text as the summary.
                            infoEle = aList[aList.Count - 1];
                        }
                    }

                    if (infoEle == null)
                    {
                        continue;
                    }

                    string htmlUrl = infoEle.GetAttributeString("href", string.Empty);
                    string houseInfo = infoEle.Text.ClearHTML();

                    // Rows with an empty link or empty cleaned text are dropped. The URL is stored
                    // as it appears in href and is not made absolute here.
                    if (string.IsNullOrEmpty(htmlUrl) == false && string.IsNullOrEmpty(houseInfo) == false)
                    {
                        ImportDataItem item = new ImportDataItem();
                        item.ViewData = new ViewData();
                        item.ViewData.Url = htmlUrl;
                        item.ViewData.SimpleInfo = houseInfo;
                        item.ViewData.SubType = subType;
                        item.ViewData.Type = dataType;

                        viewDataList.Add(item);
                    }
                }
            }

            return viewDataList;
        }

        // 获取下一页URL
        public static bool TryGegNextPageUrl(HtmlDocument htmlDoc, string startUrl, out string url)
        {
            url = string.Empty;
            HtmlElement pageEle = null;
            // Finds an anchor whose inner HTML matches the literal next-page label.
            if (OpenlabHtmlHelper.TryGetHtmlElement(htmlDoc, TryGetHEByTagEnum.InnerHTML, "a", "下一页", ref pageEle))
            {
                if (string.IsNullOrEmpty(pageEle.GetAttributeString("href", "")) == false)
                {
                    url = startUrl.CombineUrl1(pageEle.GetAttributeString("href", string.Empty));
                }
            }

            // True only when a non-empty href produced a non-empty combined URL; otherwise url
            // stays empty.
            return string.IsNullOrEmpty(url) == false;
        }
    }
    #endregion
}
