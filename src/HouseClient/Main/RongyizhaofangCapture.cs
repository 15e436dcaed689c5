/*
 * Fills a HouseData from a listing page loaded in a WebBrowser and passes it to the callback. The
 * first h1 supplies the title and, by whether it contains "售价", the sale or rent type. Every div
 * in the document is then visited in order and dispatched on its class name to fill price and
 * fitment, room details, images, features and the description. The feature branch reads DataType,
 * so the h1 step has to run before the div loop. The class is read through the "className"
 * attribute and trimmed before comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace HouseClient
{
    class RongyizhaofangCapture
    {
        public static void Capture(WebBrowser web, HouseData data, Action<HouseData> callback)
        {
            HtmlDocument doc = web.Document;
            HtmlElementCollection h1Es = doc.GetElementsByTagName("h1");
            // Without an h1, Title and DataType keep whatever values the caller set.
            if (h1Es.Count > 0)
            {
                data.Title = h1Es[0].InnerText;
                if (data.Title.Contains("售价"))
                {
                    data.DataType = HouseDataType.SellHouse;
                }
                else
                {
                    data.DataType = HouseDataType.RentHouse;
                }
            }
            var divEs = doc.GetElementsByTagName("div");
            foreach (HtmlElement div in divEs)
            {
                string className = div.GetAttribute("className").Trim();
                if (className == "price")
                {
                    // Only a price still below 1 is overwritten, so the first price div that
                    // yields a value wins.
                    if (data.Price < 1)
                    {
                        data.Price = data.GetPrice(div.InnerText);
                    }
                    // Fitment is taken from the first span whose class contains "decoration";
                    // later ones are ignored.
                    foreach (HtmlElement span in div.GetElementsByTagName("span"))
                    {
                        if (span.GetAttribute("className").Contains("decoration"))
                        {
                            data.FitmentType = span.InnerText;
                            break;
                        }
                    }
                }
                else if (className == "zf-room")
                {
                    foreach (HtmlElement p in div.GetElementsByTagName("p"))
                    {
                        string text = p.InnerText.Trim();
                        // Each paragraph is split into a label and a value, and the switch is
                        // chosen by the label text.
                        string title = HouseData.GetTitle(text);
                        string info = HouseData.GetInfo(text);
                        switch (title)
                        {
                            case "面积":
                                data.BuildArea = data.GetAreaSize(info);
                                break;
                            case "房屋户型":
                                data.HouseType = new HouseType(info);
                                // A layout mentioning "合租" also marks the rental as shared.
                                if (info.Contains("合租"))
                                {
                                    data.RentData.RentType = RentType.Together;
                                }
                                break;
                            case "楼层":
                                data.HouseFloor = HouseFloor.Create1(info);
                                break;
                            case "房屋朝向":
                                data.HouseOri = info;
                                break;
                            case "小区":
                                var hrefEs = p.GetElementsByTagName("a");
                                if (hrefEs.Count > 0)
                                {
                                    data.AreaName = hrefEs[0].InnerText;
                                }
                                // The community name falls back in three steps: the link text,
                                // then the text before the first '-' (for "X - Y", "X"), then the
                                // whole value.
                                if (string.IsNullOrEmpty(data.AreaName))
                                {
                                    data.AreaName = info.Split('-')[0].Trim();
                                }
                                if (string.IsNullOrEmpty(data.AreaName))
                                {
                                    data.AreaName = info.Trim();
                                }
                                break;
                            case "位置":
                                var as_Es = p.GetElementsByTagName("a");
                                string addr = string.Empty;
                                // addr ends as the last link read: the second link when there are
                                // two, otherwise the first, or stays empty when there are none.
                                if (as_Es.Count > 0)
                                {
                                    data.Wymc = as_Es[0].InnerText;
                                    addr = data.Wymc;
                                    if (as_Es.Count > 1)
                                    {
                                        data.CommName = as_Es[1].InnerText;
                                        addr = data.CommName;
                                    }
                                }
                                if (string.IsNullOrEmpty(addr))
                                {
                                    data.Address = info;
                                }
                                else
                                {
                                    // The address is the text after addr in the value: with value
                                    // "D C Road 5" and addr "C", the address is "Road 5".
                                    int index = info.IndexOf(addr);
                                    data.Address = info.Substring(index + addr.Length).Trim();
                                }
                                break;
                        }
                    }
                }
                else if (className == "slider")
                {
                    foreach (HtmlElement img in div.GetElementsByTagName("img"))
                    {
                        HouseImage image = new HouseImage();
                        image.Image = HousePostBase.GetContextUrl(web.Url.ToString(), img.GetAttribute("src"));
                        // Any query string is cut off, so "a.jpg?w=1" is stored as "a.jpg".
                        if (image.Image.Contains("?"))
                        {
                            int index = image.Image.IndexOf('?');
                            image.Image = image.Image.Substring(0, index);
                        }
                        image.ImageType = HouseImageEnum.House;
                        data.Images.Add(image);
                    }
                }
                else if (className == "featureContent")
                {
                    string span_String = string.Empty;
                    // Spans are joined with commas, and spaces inside a span also become commas:
                    // spans "A B" and "C" give "A,B,C".
                    foreach (HtmlElement span in div.GetElementsByTagName("span"))
                    {
                        if (span_String.Length > 0)
                        {
                            span_String += ",";
                        }
                        span_String += string.Join(",", span.InnerText.Trim().Split(' '));
                    }
                    // For sales the joined text is the traffic description; for rentals it becomes
                    // the amenity list, set only while that list is null or empty.
                    if (data.DataType == HouseDataType.SellHouse)
                    {
                        data.Traffic = span_String;
                    }
                    else
                    {
                        if (data.RentData.HouseHave == null || data.RentData.HouseHave.Count == 0)
                        {
                            data.RentData.HouseHave = new List<string>(span_String.Split(','));
                        }
                    }
                }
                else if (className == "introContent")
                {
                    // Only the first nested div whose class is "content" is used, and its
                    // InnerHtml is kept with its markup.
                    foreach (HtmlElement div2 in div.GetElementsByTagName("div"))
                    {
                        string text = div2.GetAttribute("className").Trim();
                        if (text == "content")
                        {
                            data.Content = div2.InnerHtml;
                            break;
                        }
                    }
                }
            }
            // The callback runs synchronously after every div has been visited.
            callback.Invoke(data);
        }
    }
}
