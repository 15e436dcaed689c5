/*
 * Static helpers for the site's spiders: they strip two known malformed style tags before parsing,
 * normalise and enlarge image URLs on a HouseData record, and find elements by their name
 * attribute. ReSetImageUrl drives the image work in a set order. It drops unwanted images, fixes
 * each remaining URL, swaps in a larger size, and may move one general image into HouseTypeImages.
 * UrlRegex1 is a public static field shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    internal class SoufunSpiderGlobal
    {
        /// <summary>
        /// Matches a path with a segment of the form
        /// '/&lt;width&gt;x&lt;height&gt;&lt;suffix&gt;.jpg', and group 1 is everything before that
        /// segment. IgnoreCase lets .JPG match as well.
        /// </summary>
        public static Regex UrlRegex1 = new Regex(@"(\S*)/(\d*)x(\d*)(\w{0,})\.jpg", RegexOptions.IgnoreCase);

        /// <summary>
        /// Rebuilds CurrPageHtmlDoc from the cleaned text, so later readers of the document see the
        /// cleaned markup; CurrPageHtml itself is not reassigned.
        /// </summary>
        public static void ClearDirtyHtml(Listpager listpager)
        {
            string html = ClearDirtyHtml(listpager.CurrPageHtml);

            listpager.CurrPageHtmlDoc = HtmlDocument.Create(html);
        }

        public static string ClearDirtyHtml(string html)
        {
            // The two fragments are handed to ClearStrings as separate strings, one in lower case
            // and one in upper case.
            string tema = "<style=\"margin: 0px 0px 0px 6px\"></style=\"margin:>";
            string tema2 = "<style=\"MARGIN: 0px 0px 0px 6px\">";

            html = FFHelper.ClearStrings(html, tema, tema2);

            return html;
        }

        public static void ReSetImageUrl(HouseData data)
        {
            // Filtering runs before any URL is rewritten, so it sees the original addresses,
            // including size markers such as 84x60c that GetHighQualityImage would replace with
            // 1800x1800.
            ClearImage(data);

            HouseImage hi = null;
            foreach (var item in data.Images)
            {
                hi = item;
                ResetImage(hi,data);
                // Scheme and relative-path fixes run first, so the size swap works on the fixed
                // URL.
                hi.Image = GetHighQualityImage(hi.Image);
            }

            foreach (var item in data.HouseTypeImages)
            {
                hi = item;
                ResetImage(hi, data);
                hi.Image = GetHighQualityImage(hi.Image);
            }

            foreach (var item in data.AreaImages)
            {
                hi = item;
                ResetImage(hi, data);
                hi.Image = GetHighQualityImage(hi.Image);

            }

            // If there are no HouseTypeImages and more than two general images, the last general
            // image is moved over: 3 images leave 2 in Images and 1 in HouseTypeImages, while 2 or
            // fewer stay where they are.
            if (data.HouseTypeImages.Count == 0)
            {
                if (data.Images.Count > 2)
                {
                    hi = data.Images[data.Images.Count - 1];

                    data.Images.RemoveAt(data.Images.Count - 1);

                    hi.ImageType = HouseImageEnum.HouseType;
                    data.HouseTypeImages.Add(hi);
                }
            }
        }

        public static void ResetImage(HouseImage hi,HouseData data)
        {
            if (hi.Image.StartsWith("////"))
            {
                hi.Image = "http://" + hi.Image.Substring(4);
            }

            if (hi.Image.StartsWith("//"))
            {
                hi.Image = "http://" + hi.Image.Substring(2);
            }

            if (!FFHelper.ContainsString(hi.Image, "http"))
            {
                hi.Image = FFHelper.GetAbsoluteUrl(hi.Image, data.CurrentUrl);
            }
        }

        static void ClearImage(HouseData housedata)
        {
            ClearImage(housedata.Images);
            ClearImage(housedata.HouseTypeImages);
            ClearImage(housedata.AreaImages);
        }

        static void ClearImage(List<HouseImage> list)
        {
            HouseImage c;

            // Matches are collected first and removed afterwards, because removing from a List<T>
            // inside its own foreach throws InvalidOperationException.
            List<HouseImage> removeItems = new List<HouseImage>();

            foreach (var item in list)
            {
                c = item;

                if (FFHelper.ContainsString(c.Image, "84x60c")
                    || FFHelper.ContainsString(c.Image, "jubaoImg"))
                {
                    removeItems.Add(c);
                }
            }

            foreach (var item in removeItems)
            {
                c = item;

                list.Remove(c);
            }
        }

        static string GetHighQualityImage(string url)
        {
            string videoSmall = url;

            // For '.../pic/640x480c.jpg', group 1 is '.../pic' and the result is
            // '.../pic/1800x1800.jpg'. The match need not reach the end, so text after .jpg, such
            // as a query string, is dropped. A URL that does not match is returned unchanged.
            if (UrlRegex1.IsMatch(url))
            {
                GroupCollection groupitems = UrlRegex1.Match(url).Groups;
                videoSmall = string.Format("{0}/1800x1800.jpg", groupitems[1]);
            }

            return videoSmall;
        }

        /// <summary>
        /// Returns every tagName element whose name attribute equals key. A null document, an empty
        /// key or an empty tag name gives an empty list and false.
        /// </summary>
        public static bool TryGetHtmlElementByName(HtmlDocument htmlDoc, string tagName, string key, out List<HtmlElement> list)
        {
            list = new List<HtmlElement>();
            if (htmlDoc != null && !string.IsNullOrEmpty(key))
            {
                if (!string.IsNullOrEmpty(tagName))
                {
                    List<HtmlElement> allList = htmlDoc.GetElementsByTagName(tagName);
                    if (allList != null)
                    {
                        foreach (var item in allList)
                        {
                            string s = item.GetAttributeString("name","");
                            if (CrawlHelper.EqualsString(s, key))
                            {
                                list.Add(item);
                            }
                        }
                    }
                }
            }

            return list.Count > 0;
        }

        /// <summary>
        /// Returns only the first element whose name attribute equals key. Unlike the list
        /// overload, it does not check htmlDoc, tagName or key first.
        /// </summary>
        public static bool TryGetHtmlElementByName(HtmlDocument htmlDoc, string tagName, string key, out HtmlElement he)
        {
            he = null;

            List<HtmlElement> allList = htmlDoc.GetElementsByTagName(tagName);

            if (allList != null)
            {
                foreach (var item in allList)
                {
                    string s = item.GetAttributeString("name", "");
                    if (FFHelper.EqualsString(s, key))
                    {
                        he = item;

                        return true;
                    }
                }
            }

            return false;
        }
    }
}
