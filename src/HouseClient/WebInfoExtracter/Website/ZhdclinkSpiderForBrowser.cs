/*
 * Fills a HouseData object from one listing page, either a rental or a sale, reading most values
 * by element ID. The browser entry points wrap the page in a UTF-8 CollectContext and call the
 * static GetData, which sets the listing type from the URL. Labelled fields are read from the
 * "housing_l" and "housing_r" blocks in turn. If either block is missing, control jumps to the
 * shared exit and everything after it is skipped. After that come the community name, the agent
 * details and, for browser contexts, the pictures.
 */
using System;
using System.Text;
using HouseClient;
using System.Drawing;
using System.Drawing.Imaging;
using Openlab.Utils.Html;
using HouseCommon;
using System.Web;

namespace HouseClient.WebInfoExtracter.Website {
    public class ZhdclinkSpiderForBrowser : HouseClient.HouseData {

        /// <summary>
        /// Sale and rent entry points all go through the same path. GetData sets the listing type
        /// from the URL.
        /// </summary>
        public override void GetData(HouseClient.IDddWebBrowser browser) {
            CollectContext context = new CollectContext(browser, Encoding.UTF8);
            GetData(context, this);
        }
        public override void GetSellData(System.Windows.Forms.WebBrowser browser) {
            GetData(browser);
        }
        public override void GetRentData(System.Windows.Forms.WebBrowser browser) {
            GetData(browser);
        }
        public void GetData(System.Windows.Forms.WebBrowser browser) {
            CollectContext context = new CollectContext(browser, Encoding.UTF8);
            GetData(context, this);
        }
        public static void GetData(CollectContext context, HouseClient.HouseData data) {
            // A URL containing "rent" is treated as a rental, and any other URL as a sale.
            if (FFHelper.ContainsString(context.PageUrl, "rent")) {
                data.DataType = HouseDataType.租房;
            } else {
                data.DataType = HouseDataType.二手房;
            }
            HtmlElement he = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByID, "div", "communityLeft", ref he)) {
                data.Title = he.Text.Trim();
            }
            HtmlElement heTotalPrice = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByID, "span", "orange", ref heTotalPrice)) {
                PerDataExtracter.TryParsePrice(heTotalPrice.Text, ref data);
            }
            string houseBase = string.Empty;
            HtmlElement heHousingL = null;
            // Without "housing_l", the method exits here. None of the later fields are set,
            // including the agent details and images, which do not depend on this block.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByID, "div", "housing_l", ref heHousingL)) {
                houseBase = heHousingL.HTML;
            } else {
                goto MethodEnd;
            }
            string strHouseType = string.Empty;
            // The labels are matched as short suffixes such as "型：" and "层：", so they match
            // whatever longer label ends with them. The first occurrence in the block wins.
            if (FFHelper.TrySubString1(houseBase, "型：", "</span>", out strHouseType)) {
                PerDataExtracter.TryParseHouseType1(strHouseType, ref data);
            }
            string strBuildArea = string.Empty;
            if (FFHelper.TrySubString1(houseBase, "建筑面积：", "</span>", out strBuildArea)) {
                PerDataExtracter.TryParseBuildArea(strBuildArea, ref data);
            }
            string strHouseFloor = string.Empty;
            if (FFHelper.TrySubString1(houseBase, "层：", "</span>", out strHouseFloor)) {
                PerDataExtracter.TryParseHouseFloor(strHouseFloor, ref data);
            }
            string strFitmentType = string.Empty;
            if (FFHelper.TrySubString1(houseBase, "装修情况：", "</span>", out strFitmentType)) {
                data.FitmentType = FFHelper.ClearHTML(strFitmentType);
            }
            string strHouseOri = string.Empty;
            if (FFHelper.TrySubString1(houseBase, "向：", "</span>", out strHouseOri)) {
                data.HouseOri = FFHelper.ClearHTML(strHouseOri);
            }
            // The title is extended only after the type and area have been parsed. For example,
            // with BuildArea 89 it ends in " 89平". If parsing failed, the current default values
            // are appended instead.
            data.Title = data.Title + " " + data.HouseType.ToString() + " " + data.BuildArea + "平";

            string strHouseAge = string.Empty;
            HtmlElement heHousingR = null;
            // Without "housing_r", the method exits here, which also skips the community name,
            // agent and image steps.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByID, "div", "housing_r", ref heHousingR)) {
                strHouseAge = heHousingR.HTML;
            } else {
                goto MethodEnd;
            }
            string strHouseYear = string.Empty;
            if (FFHelper.TrySubString1(strHouseAge, "年代：", "</span>", out strHouseYear)) {
                data.HouseAge = PerDataExtracter.ParseHouseYear(strHouseYear);
            }
            string strAddress = string.Empty;
            if (FFHelper.TrySubString1(strHouseAge, "地址：", "</span>", out strAddress)) {
                strAddress = FFHelper.ClearHTML(strAddress);
                data.Address = strAddress;
            }

            // The raw HTML between the "bannerCenter" and "agent1" markers is searched, and then
            // the text after "小区：". strAddress is reused as scratch here and no longer holds the
            // address.
            if (FFHelper.TrySubString1(context.Html, @"""bannerCenter""", @"""agent1""", out strAddress)) {
                if (FFHelper.TrySubString1(strAddress, "小区：", "", out strAddress)) {
                    string strAreaName = string.Empty;
                    if (FFHelper.TrySubString1(strAddress, "", 10, "</span>", out strAreaName)) {
                        data.AreaName = FFHelper.ClearHTML(strAreaName);
                    }

                    // Wymc is the text inside the full-width parentheses that follow the community
                    // label.
                    if (FFHelper.TrySubString1(strAddress, "（", "）", out strAreaName)) {
                        data.Wymc = FFHelper.ClearHTML(strAreaName);
                    }
                }
            }

            // 中介电话 fr
            HtmlElement he_tel = null;
            // The agent's phone number is the tag-stripped text of the element with ID "fr".
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByID, "div", "fr", ref he_tel)) {
                data.CustomerData.CustomerTel = FFHelper.ClearHTML(he_tel.Text);
            }
            // 中介 fl-2
            HtmlElement he_customer = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByID, "div", "fl-2", ref he_customer)) {
                // A fixed sentence is removed from the agent text, so only the name part remains.
                data.CustomerData.Customer = FFHelper.ClearStrings(FFHelper.ClearHTML(he_customer.Text), "有任何税费方面的问题，欢迎来电咨询");
            }
            if (context.IsBrowser) {
                HtmlElement he_HouseImage = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByID, "ul", "picList1", ref he_HouseImage)) {
                    foreach (HtmlElement childImg in he_HouseImage.GetElementsByTagName("img")) {
                        HouseImage houseImage = PerDataExtracter.ParseHouseImageByImageHtmlElement(childImg);
                        // An image URL containing "@" keeps the part before "@", and "@800w" is
                        // appended. For example, "a.jpg@200w_150h" becomes "a.jpg@800w".
                        if (FFHelper.ContainsString(houseImage.Image, "@")) {
                            string imageHeader = string.Empty;
                            FFHelper.TrySubString1(houseImage.Image, "", "@", out imageHeader);
                            houseImage.Image = imageHeader + @"@800w";
                        }
                        data.AddPictureByHouseImage(houseImage);
                    }
                }
                // If no layout image was found and there are more than two ordinary images, the
                // last ordinary image is moved to the layout list. For example, three images leave
                // two ordinary images and one layout image.
                if (data.HouseTypeImages.Count == 0) {
                    if (data.Images.Count > 2) {
                        HouseImage image = data.Images[data.Images.Count - 1];
                        data.Images.RemoveAt(data.Images.Count - 1);
                        image.ImageType = HouseImageEnum.户型;
                        data.HouseTypeImages.Add(image);
                    }
                }
            }

        // Shared exit for the two early jumps above.
        MethodEnd:
            return;
        }
    }
}
