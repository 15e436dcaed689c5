/*
 * Shared helpers for crawling a classified-ads site: finding a city's entry address, following
 * "next page" links, spotting empty search results, flagging entries not marked as personal,
 * removing a boilerplate sentence from descriptions, and reducing item links to a plain detail
 * address. GetStandardUrl chains its rewrites in order, first unwrapping callback redirects
 * through GetStandardUrlForCallBack, then rebuilding ad-jump links, then stripping query strings.
 * Every method is static and works only on its arguments, apart from the public Encod field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;

namespace HouseClient.WebInfoExtracter.Website
{
    public class TC58SpiderGlobal
    {
        /// <summary>
        /// Public and writable, so any caller can change the encoding every other user of this
        /// field sees.
        /// </summary>
        public static Encoding Encod = Encoding.UTF8;

        /// <summary>
        /// Looks the city up through ToolSet.GetCityLink on the site's index page and makes sure a
        /// found link ends with "/"; a null or empty result is returned unchanged.
        /// </summary>
        public static string GetCityUrl(string city)
        {
            string url = "http://www.58.com/index.htm";
            string href = ToolSet.GetCityLink(url, city, "UTF-8");
            if (!string.IsNullOrEmpty(href))
            {
                if (!href.EndsWith("/"))
                {
                    href += "/";
                }
            }
            return href;
        }

        /// <summary>
        /// Takes the href of the first anchor whose text equals "下一页" and resolves it against
        /// rootUrl; returns an empty string when there is no such anchor or it has no href.
        /// </summary>
        public static string GetNextPageUrl(HtmlDocument doc,string rootUrl)
        {
            string strRtn = string.Empty;

            List<HtmlElement> hes = doc.GetElementsByTagName("a");
            foreach (HtmlElement item in hes)
            {
                if (FFHelper.EqualsString(item.Text, "下一页"))
                {
                    strRtn = item.GetAttributeString("href", string.Empty);
                    break;
                }
            }

            if (!string.IsNullOrEmpty(strRtn))
            {
                strRtn = FFHelper.GetAbsoluteUrl(strRtn, rootUrl);

            }

            return strRtn;
        }

        /// <summary>
        /// Both phrases must appear in the document text; either one alone returns false.
        /// </summary>
        public static bool HasNoSearchResultByKeywork(HtmlDocument doc)
        {
            if (FFHelper.ContainsString(doc.Text, "很抱歉") && FFHelper.ContainsString(doc.Text, "没有找到"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Any element whose text lacks "(个人)" counts as an ad, so unmarked entries are treated the
        /// same as ads.
        /// </summary>
        public static bool IsAd(HtmlElement h)
        {
            if (!FFHelper.ContainsString(h.Text, "(个人)"))
            {
                return true;
            }
            return false;
        }


        public static string ClearContent(string content)
        {
            return FFHelper.ClearStrings(content, "联系我时，请说是在58同城上看到的，谢谢！");
        }

        /// <summary>
        /// The steps run in order and later ones replace earlier results: the callback unwrap, then
        /// the adJump rebuild, then query stripping. The last step reads the original sourceUrl, so
        /// when it applies it replaces both earlier results.
        /// </summary>
        public static string GetStandardUrl(string sourceUrl,string parentUrl)
        {
            string tempUrl = sourceUrl;
            tempUrl = GetStandardUrlForCallBack(sourceUrl);
            if (FFHelper.ContainsString(sourceUrl, "adJump"))
            {
                string parentRootUrl = string.Empty;
                string number = string.Empty;
                string itemUrl = string.Empty;
                int end = parentUrl.IndexOf(".com/");
                if (end > 0)
                {
                    end = parentUrl.IndexOf("/", end + 5);
                    if (end > 0)
                    {
                        parentRootUrl = parentUrl.Substring(0, end);
                    }

                }
                FFHelper.TrySubString1(sourceUrl, "info=", "_", out number);
                if (!string.IsNullOrEmpty(parentRootUrl) && !string.IsNullOrEmpty(number))
                {
                    itemUrl = string.Format("{0}/{1}x.shtml", parentRootUrl, number);
                    tempUrl = itemUrl;
                }
            }
            // For a "…x.shtml?query" link, only the part before "?" is kept.
            if (FFHelper.ContainsString(sourceUrl, ".shtml?"))
            {
                string itemUrl = string.Empty;
                FFHelper.TrySubString1(sourceUrl, "", "?", out itemUrl);
                tempUrl = itemUrl;
            }
            return tempUrl;
        }

        /// <summary>
        /// Only addresses on the callback host are rewritten; everything else is returned
        /// unchanged.
        /// </summary>
        public static string GetStandardUrlForCallBack(string sourceUrl)
        {
            string tempUrl = sourceUrl;
            if (FFHelper.ContainsString(sourceUrl, "callback.58.com"))
            {
                string subString = string.Empty;
                // The target is taken from "&url=" up to the next "&", or to the end of the string
                // when no "&" follows.
                if (!FFHelper.TrySubString1(sourceUrl, "&url=", "&", out subString))
                {
                    FFHelper.TrySubString1(sourceUrl, "&url=", "", out subString);
                }
                if (FFHelper.ContainsString(subString, ".shtml"))
                {
                    subString = System.Web.HttpUtility.UrlDecode(subString);
                    if (!subString.StartsWith("http://"))
                    {
                        subString = "http://" + subString;
                    }
                    tempUrl = subString;
                }
            }
            return tempUrl;
        }
    }
}
