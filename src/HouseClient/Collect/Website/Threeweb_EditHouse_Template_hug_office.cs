/*
 * Reads an office listing's edit form back into a HouseData. GetDetailResult finds each form
 * control in context.HtmlDocument by class, checkname attribute or name, then copies the control's
 * value or selected option into data. A field whose control is missing keeps the value it already
 * had, and several fields accept either of two input names. Price is parsed before the unit
 * select, so a per-day price can be converted using the area parsed earlier. Finally, three script
 * arrays in context.Html supply the image lists.
 */
using Openlab.Utils.Html;
using System;
using System.Collections;
using HouseCommon;
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    public class Threeweb_EditHouse_Template_hug_office
    {
        /// <summary>
        /// Needs both context.Html and context.HtmlDocument, plus data with its OfficeData,
        /// RentData and image lists already created. Fields are overwritten in place through the
        /// ref parameter.
        /// </summary>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            //       出租
            HtmlElement divEditForm = null;
            // Any occurrence of "出租" in the ui-form markup makes the listing Rent; otherwise it is
            // Sell. Without that div, DataType is left unchanged.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "ui-form", ref divEditForm))
            {
                if (divEditForm.HTML.ContainsString("出租"))
                {
                    data.DataType = HouseDataType.Rent;
                }
                else
                {
                    data.DataType = HouseDataType.Sell;
                }
            }

            HtmlElement htmlEle = null;
            HtmlElement htmlEle2;
            HtmlElement htmlEle3;
            HtmlElement htmlEle4;
            string temStr;
            HtmlElement htmlEle5;
            HtmlElement htmlEle6;
            string tempString;
            HtmlElement htmlEle7;
            HtmlElement htmlEle8;
            string tem2String;
            HtmlElement htmlEle9, htmlEle10, htmlEle11, htmlEle12, htmlEle13, htmlEle14, htmlEle15,
                htmlEle16, htmlEle17, htmlEle18, htmlEle19, htmlEle21;
            string TempString;
            ArrayList pictureList;
            Object temPictureObject;
            Hashtable temPictureHashtable;
            string temSrc;

            // The selected option is detected by the substring "selected" in each option's HTML,
            // and the first match wins.
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "select", "checkname", "officeType", out htmlEle))
            {
                foreach (HtmlElement temE1 in htmlEle.GetElementsByTagName("option"))
                {
                    htmlEle2 = temE1;

                    if (htmlEle2.HTML.ContainsString("selected"))
                    {
                        data.OfficeData.Type = htmlEle2.Text.Trim();
                        break;
                    }
                }
            }

            htmlEle3 = null;
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "select", "checkname", "officeLevel", out htmlEle3))
            {
                foreach (HtmlElement temE1 in htmlEle3.GetElementsByTagName("option"))
                {
                    htmlEle2 = temE1;

                    if (htmlEle2.HTML.ContainsString("selected"))
                    {
                        data.OfficeData.PropertyGrade = htmlEle2.Text.Trim();
                        break;
                    }
                }
            }

            htmlEle4 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByTagAndText, "input", "input_office_name", ref htmlEle4))
            {
                data.AreaName = htmlEle4.GetAttributeString("value", "").Trim();
            }

            htmlEle5 = null;
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "select", "checkname", "zone", out htmlEle5))
            {
                foreach (HtmlElement temE1 in htmlEle5.GetElementsByTagName("option"))
                {
                    htmlEle2 = temE1;

                    if (htmlEle2.HTML.ContainsString("selected"))
                    {
                        temStr = htmlEle2.Text;
                        // The zone text is stored without trimming, unlike the office type and
                        // grade.
                        data.Wymc = temStr;
                        break;
                    }
                }
            }

            htmlEle6 = null;
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "select", "checkname", "block", out htmlEle6))
            {
                foreach (HtmlElement temE1 in htmlEle6.GetElementsByTagName("option"))
                {
                    htmlEle2 = temE1;

                    if (htmlEle2.HTML.ContainsString("selected"))
                    {
                        temStr = htmlEle2.Text;
                        data.CommName = temStr;
                        break;
                    }
                }
            }

            htmlEle7 = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "xiangXiDiZhi", out htmlEle7))
            {
                data.Address = htmlEle7.GetAttributeString("value", "").Trim();
            }

            tempString = string.Empty;
            htmlEle8 = null;
            // The floor text is built as "floor/total". With both inputs present it reads "5/20";
            // with only the floor it reads "5/"; with only the total it reads "20".
            // TryParseHouseFloor then interprets that text.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "suoZaiLouCeng", out htmlEle8) || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "floor", out htmlEle8))
            {
                tempString = htmlEle8.GetAttributeString("value", "").Trim() + "/";
            }

            // htmlEle8 is reused, so the total-floor lookup replaces the element found for the
            // floor.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "zongLouCeng", out htmlEle8) || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "allFloor", out htmlEle8))
            {
                tempString += htmlEle8.GetAttributeString("value", "").Trim();
            }

            PerDataExtracter.TryParseHouseFloor(tempString, ref data);

            htmlEle9 = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "mianJi", out htmlEle9) || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "allArea", out htmlEle9))
            {
                tem2String = htmlEle9.GetAttributeString("value", "").Trim();
                PerDataExtracter.TryParseBuildArea(tem2String, ref data);
            }

            htmlEle10 = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "zhuangXiuQingKuang", out htmlEle10) || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "housefit", out htmlEle10))
            {
                foreach (HtmlElement temE1 in htmlEle10.GetElementsByTagName("option"))
                {
                    htmlEle2 = temE1;

                    if (htmlEle2.HTML.ContainsString("selected"))
                    {
                        data.FitmentType = htmlEle2.Text.ClearHTML();
                        break;
                    }
                }
            }

            htmlEle11 = null;
            // The first matching partition input decides IsDivisi. If its value is "1", IsDivisi
            // follows its checked state; otherwise the state is inverted. For example, a value of
            // "0" that is checked gives false.
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "input", "checkname", "partition", out htmlEle11))
            {
                tem2String = htmlEle11.GetAttributeString("value", "").Trim();
                if (tem2String.EqualsString("1"))
                {
                    if (htmlEle11.HTML.ContainsString("checked"))
                    {
                        data.IsDivisi = true;
                    }
                    else
                    {
                        data.IsDivisi = false;
                    }
                }
                else
                {
                    if (htmlEle11.HTML.ContainsString("checked"))
                    {
                        data.IsDivisi = false;
                    }
                    else
                    {
                        data.IsDivisi = true;
                    }
                }

            }

            // HouseHave is cleared before refilling so repeated parses do not pile up entries.
            // Only labels whose HTML holds the quoted "checked" are kept, minus the "全部" label.
            data.RentData.HouseHave.Clear();
            htmlEle12 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "publish-checkboxwrap", ref htmlEle12))
            {
                foreach (HtmlElement temE1 in htmlEle12.GetElementsByTagName("label"))
                {
                    if (temE1.HTML.ContainsString("\"checked\""))
                    {
                        if (temE1.Text.ContainsString("全部"))
                        {
                            continue;
                        }

                        data.RentData.HouseHave.Add(temE1.Text.Trim());
                    }
                }
            }

            htmlEle13 = null;
            // The price must be parsed before the unit select below, because the per-day case
            // rescales it.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "rentPrice", out htmlEle13))
            {
                tem2String = htmlEle13.GetAttributeString("value", "").Trim();
                PerDataExtracter.TryParsePrice(tem2String, ref data);
            }

            htmlEle14 = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "jiageDanwei", out htmlEle14))
            {
                foreach (HtmlElement temE1 in htmlEle14.GetElementsByTagName("option"))
                {
                    htmlEle2 = temE1;

                    if (htmlEle2.HTML.ContainsString("selected"))
                    {
                        temStr = htmlEle2.GetAttributeString("value", "").Trim();
                        // Unit "1" treats the price as per square metre per day and converts it to
                        // a monthly total using BuildArea. For example, 3 × 200 × 30 gives 18000.
                        // That case also sets IsResidence. Units "0" and "3", and any other value,
                        // leave the parsed price untouched.
                        switch (temStr)
                        {
                            case "0":
                                break;
                            case "1":       //     元/平米/天

                                data.IsResidence = true;
                                data.Price = data.Price * data.BuildArea * 30;
                                break;
                            case "3":
                                break;
                        }
                        break;
                    }
                }
            }

            htmlEle15 = null;
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "input", "name", "isPropertyFee", out htmlEle15))
            {
                // The fee is read only when the fee input is marked checked; a failed parse
                // leaves ServiceCharge at 0.
                if (htmlEle15.HTML.ContainsString("checked"))
                {
                    htmlEle16 = null;
                    if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "input", "checkname", "propertyFee", out htmlEle16))
                    {
                        TempString = htmlEle16.GetAttributeString("value", "").Trim();
                        float.TryParse(TempString, out data.ServiceCharge);
                    }
                }
            }

            htmlEle17 = null;
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "input", "checkname", "monthsOfPay", out htmlEle17))
            {
                TempString = htmlEle17.GetAttributeString("value", "").Trim();
                // int.TryParse writes 0 on failure, so a blank or non-numeric value resets PayNum
                // to 0 rather than keeping an earlier value; DepositNum below behaves the same.
                int.TryParse(TempString, out data.RentData.Payment.PayNum);
            }

            htmlEle18 = null;
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "input", "checkname", "monthsOfDeposit", out htmlEle18))
            {
                TempString = htmlEle18.GetAttributeString("value", "").Trim();
                int.TryParse(TempString, out data.RentData.Payment.DepositNum);
            }

            htmlEle19 = null;
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "input", "checkname", "rentTime", out htmlEle19))
            {
                TempString = htmlEle19.GetAttributeString("value", "").Trim();
                // Stored as the raw trimmed string, with no parsing; rentFreeMonths below is
                // handled the same way into MiddleSchool.
                data.School = TempString;
            }

            htmlEle21 = null;
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "input", "checkname", "rentFreeMonths", out htmlEle21))
            {
                TempString = htmlEle21.GetAttributeString("value", "").Trim();
                data.MiddleSchool = TempString;
            }


            htmlEle = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "title", out htmlEle))
            {
                data.Title = htmlEle.GetAttributeString("value", "").Trim();
            }

            htmlEle = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "textarea", "content_default", out htmlEle))
            {
                // InnerHtml is kept, so any markup or entities in the description survive into
                // Content.
                data.Content = htmlEle.InnerHtml.Trim();
            }


            string jsonString = string.Empty;       //JSON脚本    room.attr({src: roomImages[0].src, '_origSrc': roomImages[0]['src'].replace("420x315c","1440x1080a"), "planData":JSON.stringify(roomImages[0])});
            HouseImage temImage;

            // The text between "var roomImages =" and the next ";" is decoded as a JSON array.
            // Each element is read as a Hashtable with a src key, so an element that is not an
            // object, or has no src, throws. Images are appended to the existing list, not
            // replacing it.
            if (FFHelper.TrySubString1(context.Html, "var roomImages =", ";", out jsonString))
            {
                pictureList = null;
                pictureList = JSON.JsonDecode(jsonString) as ArrayList;

                if (pictureList != null)
                {
                    foreach (Object item in pictureList)
                    {
                        temPictureObject = item;
                        temPictureHashtable = temPictureObject as Hashtable;
                        // Only the main images swap the "420x315c" segment for "1440x1080a"; plan
                        // and outside image sources are kept exactly as given.
                        temSrc = temPictureHashtable["src"].ToString().Replace("420x315c", "1440x1080a");
                        temImage = new HouseImage();
                        temImage.Image = temSrc;
                        temImage.ImageType = HouseImageEnum.OriginalImage;
                        data.Images.Add(temImage);
                    }
                }
            }
            // Plan images go to HouseTypeImages and are tagged as Plan.
            if (FFHelper.TrySubString1(context.Html, "var modelImages =", ";", out jsonString))
            {
                pictureList = null;
                pictureList = JSON.JsonDecode(jsonString) as ArrayList;

                if (pictureList != null)
                {
                    foreach (Object item in pictureList)
                    {
                        temPictureObject = item;
                        temPictureHashtable = temPictureObject as Hashtable;
                        temSrc = temPictureHashtable["src"].ToString();
                        temImage = new HouseImage();
                        temImage.Image = temSrc;
                        temImage.ImageType = HouseImageEnum.Plan;
                        data.HouseTypeImages.Add(temImage);
                    }
                }
            }
            // Outside images go to AreaImages and are tagged as HugLand.
            if (FFHelper.TrySubString1(context.Html, "var outsideImages =", ";", out jsonString))
            {
                pictureList = null;
                pictureList = JSON.JsonDecode(jsonString) as ArrayList;

                if (pictureList != null)
                {
                    foreach (Object item in pictureList)
                    {
                        temPictureObject = item;
                        temPictureHashtable = temPictureObject as Hashtable;
                        temSrc = temPictureHashtable["src"].ToString();
                        temImage = new HouseImage();
                        temImage.Image = temSrc;
                        temImage.ImageType = HouseImageEnum.HugLand;
                        data.AreaImages.Add(temImage);
                    }
                }
            }
        }
    }
}
