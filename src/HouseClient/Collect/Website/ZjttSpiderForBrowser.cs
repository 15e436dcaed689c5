/*
 * Parses a house detail page of one site into HouseData by label markers in the document's HTML.
 * Three entry points build a gb2312 context from either browser type and pass it to the static
 * GetData. GetData creates the parsed document when the context lacks one. It then fills type,
 * price, area, layout, floor, location, title and contact. Rent type, fitment, description and
 * photos are read only for browser contexts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;


using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    public class ZjttSpiderForBrowser : HouseData
    {


        public override void GetData(IDddWebBrowser browser)
        {
            var context = new CollectContext(browser, Encoding.GetEncoding("gb2312"));

            GetData(context, this);
        }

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

            var context = new CollectContext(browser, Encoding.GetEncoding("gb2312"));

            GetData(context, this);
        }

        public static void GetData(CollectContext context, HouseData data)
        {

            // A caller may supply only raw HTML; the document is built here so that the html text
            // below and the image search both read from it.
            if (context.HtmlDocument == null)
            {
                context.HtmlDocument = Openlab.Utils.Html.HtmlDocument.Create(context.Html);
            }



            // URLs containing /chuzu are rentals; all others are sales.
            if (context.PageUrl.ContainsString("/chuzu"))
            {
                data.DataType = HouseDataType.Rent;
            }
            else
            {
                data.DataType = HouseDataType.Sell;
            }

            var html = context.HtmlDocument.HTML;

            //获取总价格
            string zongjia = string.Empty;
            // The trade price label is tried first, and the sale price label only when it is
            // absent.
            if (FFHelper.TrySubString1(html, "交易价格", 20, "</td>", out zongjia))
            {
                PerDataExtracter.TryParsePrice(zongjia, ref data);
            }
            else if (FFHelper.TrySubString1(html, "出售价格", 20, "</td>", out zongjia))
            {
                // A sale price may carry a bracketed note, so only the text after a space and
                // before the bracket is parsed.
                if (zongjia.ContainsString("("))
                {
                    FFHelper.TrySubString1(zongjia, " ", "(", out zongjia);
                }
                PerDataExtracter.TryParsePrice(zongjia, ref data);
            }


            //建筑面积
            string area = string.Empty;
            if (FFHelper.TrySubString1(html, "建筑面积", 20, "</td>", out area))
            {
                PerDataExtracter.TryParseBuildArea(area, ref data);
            }


            //房型
            string housetype = string.Empty;
            // Rentals look for the layout only between the house type and structure cells. Sales
            // take the first 型</td> cell anywhere in the page.
            if (data.DataType == HouseDataType.Rent)
            {
                if (FFHelper.TrySubString1(html, "房屋类型</td>", "建筑结构</td>", out housetype))
                {
                   
                   if (FFHelper.TrySubString1(housetype, "型</td>", 20, "<td", out housetype))
                   {
                        PerDataExtracter.TryParseHouseType1(housetype, ref data);

                   }
                } 
            
            }
            else if (FFHelper.TrySubString1(html, "型</td>", 20, "</td>", out housetype))
            {
                    PerDataExtracter.TryParseHouseType1(housetype, ref data);
            }

            //楼层信息
            string floor = string.Empty;
            if (FFHelper.TrySubString1(html, "所在楼层", 20, "</td>", out floor))
            {
                // A full-width comma becomes a slash and 在 is removed before parsing, so text such
                // as 在5，7 becomes 5/7.
                floor = floor.Replace("，", "/");
                floor = floor.Replace("在", "");

                PerDataExtracter.TryParseHouseFloor(floor, ref data);
            }


            // Wymc is set to the fixed value 天台 for every page of this site.
            data.Wymc = "天台";

            //小区信息
            string communitycompany = string.Empty;
            if (FFHelper.TrySubString1(html, "所在区域", 20, "</td>", out communitycompany))
            {
                communitycompany = FFHelper.ClearHTML(communitycompany);

                data.CommName = communitycompany;

            }

            //小区名称
            if (FFHelper.TrySubString1(html, "小区名称", 20, "</td>", out communitycompany))
            {
                communitycompany = FFHelper.ClearHTML(communitycompany);

                data.AreaName = communitycompany;

            }

            // The title joins area name, house type and build area with spaces, using whatever
            // values were parsed above.
            data.Title = string.Format("{0} {1} {2}", data.AreaName, data.HouseType, data.BuildArea);

            string customer = string.Empty;
            if (FFHelper.TrySubString1(html, "系 人", 20, "</td>", out customer))
            {
                customer = FFHelper.ClearHTML(customer);
                data.CustomerData.Customer = customer;
 
            }

            //联系电话
            if (FFHelper.TrySubString1(html, "电话号码", 20, "</td>", out customer))
            {
                customer = FFHelper.ClearHTML(customer);

                // Only the first slash-separated part is kept, so 123/456 gives 123. The contact
                // label below is the fallback when no phone label matches.
                var cs = customer.Split(new char[] {'/'},  StringSplitOptions.RemoveEmptyEntries);

                if (cs.Length > 0)
                    data.CustomerData.CustomerTel = cs[0];

            }
            else if (FFHelper.TrySubString1(html, "联系方式", 20, "</td>", out customer))
            {
                customer = FFHelper.ClearHTML(customer);

                var cs = customer.Split(new char[] {'/'},  StringSplitOptions.RemoveEmptyEntries);

                if (cs.Length > 0)
                    data.CustomerData.CustomerTel = cs[0];
            }


            if (context.IsBrowser)
            {

                    // Any occurrence of 整租 in the page sets whole rent; otherwise RentType keeps
                    // its prior value.
                    if (html.Contains("整租"))
                {
                    data.RentData.RentType = RentType.WholeRent;
                }

                //装修程度
                string disc = string.Empty;
                if (FFHelper.TrySubString1(html, "装修程度", 20, "</td>", out disc))
                {
                    data.FitmentType = FFHelper.ClearHTML(disc);
                }


                //描述
                string content = string.Empty;
                if (FFHelper.TrySubString1(html, "房源描述", 20, "</td>", out content))
                {
                    // The placeholder text 暂无描述 is removed together with the HTML tags.
                    data.Content = FFHelper.ClearHtmlAndStrings(content, "暂无描述");
                }



                //房屋图片

                List<Openlab.Utils.Html.HtmlElement> list = context.HtmlDocument.GetElementsByTagName("img");

                foreach (var item in list)
                {
                    // Only images whose HTML contains uploadfiles are taken as house photos, each
                    // with its URL resolved against the page URL.
                    if (item.HTML.ContainsString("uploadfiles"))
                    {
                        var pic = PerDataExtracter.ParseHouseImageByImageHtmlElement(item);

                        pic.Image = FFHelper.GetAbsoluteUrl(pic.Image, context.PageUrl);

                        data.AddPictureByHouseImage(pic);
                    }
                }


         

            }

         

        }



    }

}
