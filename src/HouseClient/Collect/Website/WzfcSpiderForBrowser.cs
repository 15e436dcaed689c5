/*
 * Parses a house detail page of one site into HouseData. Both overrides build a UTF-8 browser
 * context and pass it to the static GetData. GetData first cuts the main details block out of the
 * raw HTML, reads most fields from that block by label markers, and reads the contact from a
 * separate block. The price marker found decides the listing type. For browser contexts it also
 * reads build year, orientation, the checked fitment option, checked facilities, the description
 * and the photos from the parsed document.
 */
using System.Text;
using System.Windows.Forms;

using System.Drawing;


using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;


namespace HouseClient.Collect.Website
{
    public class WzfcSpiderForBrowser  : HouseData
    {

        public override void GetSellData(WebBrowser browser)
        {
            this.GetData(browser);
        }

        public override void GetRentData(WebBrowser browser)
        {

            this.GetData(browser);
        }

        public void GetData(WebBrowser browser)
        {
            var context = new CollectContext(browser, Encoding.UTF8);

            GetData(context, this);

        }

        public static void GetData(CollectContext context, HouseData data)
        {
            string s = string.Empty;
            // The block runs from the element with this class attribute up to the
            // surrounding-facilities label, and the markers below search only inside it.
            FFHelper.TrySubString1(context.Html, "\"column2 c24_14 alpha omega\"", "周边配套:", out s);

            //获取总价格
            string zongjia = string.Empty;
            // A price ending in 元 marks a rental and one ending in 万 marks a sale. If both are
            // present, the sale branch runs last and its type and price stand.
            if (FFHelper.TrySubString1(s, "金：", "元", out zongjia))
            {
                PerDataExtracter.TryParsePrice(zongjia, ref data);
                data.DataType = HouseDataType.Rent;
            }
            if (FFHelper.TrySubString1(s, "售价：", "万", out zongjia))
            {
                PerDataExtracter.TryParsePrice(zongjia, ref data);
                data.DataType = HouseDataType.Sell;
            }


            //建筑面积
            string area = string.Empty;
            if (FFHelper.TrySubString1(s, "面积：", "㎡", out area))
            {
                PerDataExtracter.TryParseBuildArea(area, ref data);
            }

            //房屋类型
            //室, 厅, 厨, 卫
            string housetype = string.Empty;
            if (FFHelper.TrySubString1(s, "户型", 5, "</td>", out housetype))
            {
                PerDataExtracter.TryParseHouseType1(housetype, ref data);

            }
            //楼层信息
            string floor = string.Empty;
            if (FFHelper.TrySubString1(s, "楼层：", 5, "</td>", out floor))
            {
                PerDataExtracter.TryParseHouseFloor(floor, ref data);
            }
            //所在区域
            string area2 = string.Empty;
            // The same variable is reused for region, property name and address; each is stored
            // only when its own marker matched.
            if (FFHelper.TrySubString1(s, "区域：", 5, "</td>", out area2))
            {
                data.Wymc = FFHelper.ClearHTML(area2);
            }
            //物业信息
            if (FFHelper.TrySubString1(s, "物业名称：", 5, "</td>", out area2))
            {
                data.AreaName = FFHelper.ClearHTML(area2);
            }
            //物业地址
            if (FFHelper.TrySubString1(s, "地址：", 5, "</td>", out area2))
            {
                data.Address = FFHelper.ClearHTML(area2);
            }

            // The title is simply the property name, or whatever AreaName already held if no name
            // was found.
            data.Title = data.AreaName;




            //房主
            //联系电话
            string HouseDetailmobile = string.Empty;
            // The contact comes from the HouseDetailmobile block, outside the details block. Text
            // between the first > and the first link is the phone, and the text inside the link is
            // the contact name.
            if (FFHelper.TrySubString1(context.Html, "\"HouseDetailmobile\"", "</div>", out HouseDetailmobile))
            {
                string tel = string.Empty;
                if (FFHelper.TrySubString1(HouseDetailmobile, ">", "<a", out tel))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(tel);
                }
                if (FFHelper.TrySubString3(HouseDetailmobile, "<a", "</a>", out tel))
                {
                    if (FFHelper.TrySubString3(tel, ">", "", out tel))
                    {
                        data.CustomerData.Customer = FFHelper.ClearHTML(tel);
                    }
                }
            }


            // Non-browser contexts stop here, so year, orientation, fitment, facilities,
            // description and photos are left unset.
            if (!context.IsBrowser)
            {
                return;
            }

            //建筑年代
            string year = string.Empty;
            if (FFHelper.TrySubString1(s, "年代：", 5, "</td>", out year))
            {
                data.HouseAge = PerDataExtracter.ParseHouseYear(year);
            }
            //朝向
            string chaoxiang = string.Empty;
            if (FFHelper.TrySubString1(s, "朝向：", 5, "</td>", out chaoxiang))
            {
                data.HouseOri = FFHelper.ClearHTML(chaoxiang);
            }



            // Fitment is the text of the label whose for attribute equals the id of the first
            // checked radio input. The outer loop stops after that input.
            var radios = context.HtmlDocument.GetElementById("ctl00_Main_RadioButtonList1");
            var list = radios.GetElementsByTagName("input");

            foreach (var item in list)
            {
                if (item.GetAttributeString("checked", "").EqualsString("checked"))
                {
                    foreach (var des in radios.GetElementsByTagName("label"))
                    {
                        if (des.GetAttributeString("for", "").EqualsString(item.Id))
                        {
                            data.FitmentType = des.Text;
                        }
                    }
                    break;
                }
            }



            //基础设施
            var checkboxs = context.HtmlDocument.GetElementById("ctl00_Main_CheckBoxList1");
            var userList = checkboxs.GetElementsByTagName("input");

            var userTitles = checkboxs.GetElementsByTagName("label");

            // Every checked facility box adds the text of its matching label to HouseHave, so
            // several facilities can be recorded.
            foreach (var item in userList)
            {
                if (item.GetAttributeString("checked", "").EqualsString("checked"))
                {
                    foreach (var des in userTitles)
                    {
                        if(des.GetAttributeString("for", "").EqualsString(item.Id))
                        {
                            data.RentData.HouseHave.Add(des.Text);
                        }
                    }
                }
            }


            //房屋描述
            Openlab.Utils.Html.HtmlElement textel = null;

            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, "div", "TextBlock", ref textel))
            {
                data.Content = textel.Text;
            }

            //房屋图片
            Openlab.Utils.Html.HtmlElement photoel = null;

            // Each image in the photo column becomes a picture, with its URL resolved against the
            // page URL.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, "div", "column2 c24_2 alpha omega", ref photoel))
            {

                    foreach (var item in photoel.GetElementsByTagName("img"))
                    {
                            var pic = PerDataExtracter.ParseHouseImageByImageHtmlElement(item);

                            pic.Image = FFHelper.GetAbsoluteUrl(pic.Image, context.PageUrl);

                            data.AddPictureByHouseImage(pic);

                    }
            }



        }
    }
}
