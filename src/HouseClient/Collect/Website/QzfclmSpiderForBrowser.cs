/*
 * Parses one house detail page of one site into HouseData by cutting out text between fixed label
 * markers in the raw HTML. The rent and sell overrides both build a gb2312 browser context and
 * call the static GetData. Any caller holding a CollectContext can also call it to fill another
 * HouseData. The listing type comes from the page URL, and the fields after the floor are read
 * only when the context comes from a browser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;



using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    public class QzfclmSpiderForBrowser : HouseData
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
            var context = new CollectContext(browser, Encoding.GetEncoding("gb2312"));

            GetData(context, this);
  
        }

        public static void GetData(CollectContext context, HouseData data)
        {
            
            // URLs containing "cz" are treated as rentals; every other URL is treated as a sale.
            if (context.PageUrl.Contains("cz"))
            {
                data.DataType = HouseDataType.Rent;
            }
            else
            {
                data.DataType = HouseDataType.Sell;

            }

            //标题
            string title = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "<title>", "-", out title))
            {
                data.Title = title;
            }

                //获取总价格
                string zongjia = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "出售价格：", "付款方式", out zongjia))
            {
                PerDataExtracter.TryParsePrice(zongjia, ref data);
            }
            // The rent price marker is tried after the sale price. If both match, the later parse
            // is applied last.
            if (FFHelper.TrySubString1(context.Html, "金：", "</tr>", out zongjia))
            {
                PerDataExtracter.TryParsePrice(zongjia, ref data);
            }
            //建筑面积
            string area = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "房屋面积：", "</tr>", out area))
            {
                PerDataExtracter.TryParseBuildArea(area, ref data);
            }

            //房屋类型
            //室, 厅, 厨, 卫
            string housetype = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "房屋户型：", "房屋面积", out housetype))
            {
                PerDataExtracter.TryParseHouseType2(housetype, ref data);

            }

            //详细地址
            string propertyname = string.Empty;
            // Address text is stripped of tags before it is stored; the same holds for contact
            // name and phone below.
            if (FFHelper.TrySubString1(context.Html, "详细地址：", "</tr>", out propertyname))
            {
                data.Address = FFHelper.ClearHTML(propertyname);
            }

            //联系人
            string customer = string.Empty;
            // This short marker matches the first label in the page that ends with it.
            if (FFHelper.TrySubString1(context.Html, "人：", "</tr>", out customer))
            {
                data.CustomerData.Customer = FFHelper.ClearHTML(customer);
            }
            //联系电话
            string tel = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "联系电话：", "</tr>", out tel))
            {
                data.CustomerData.CustomerTel = FFHelper.ClearHTML(tel);

                // The mobile number is tried only when the phone label was found but its cleaned
                // text is empty.
                if(string.IsNullOrEmpty( data.CustomerData.CustomerTel))
                {
                    if (FFHelper.TrySubString1(context.Html, "手机号码：", "</tr>", out tel))
                    {
                        data.CustomerData.CustomerTel = FFHelper.ClearHTML(tel);
                    }
                }
            }


            //房屋信息
            string housexinxi = string.Empty;
            // The floor, fitment, orientation and facility fields below are searched only within
            // this details section, not in the whole page.
            FFHelper.TrySubString1(context.Html,"→ 详细信息","</table>",out housexinxi);


            string floor = string.Empty;
            if (FFHelper.TrySubString1(housexinxi, "层：", "朝向", out floor))
            {
                // Removes the 在 character before parsing. After parsing, ProFloor and FloorNum are
                // exchanged, so each ends up holding the number the parser put in the other.
                floor = floor.ClearStrings("在");
                PerDataExtracter.TryParseHouseFloor(floor, ref data);

                var floortemp =  data.HouseFloor.ProFloor;
                data.HouseFloor.ProFloor = data.HouseFloor.FloorNum;
                data.HouseFloor.FloorNum = floortemp;
            }



            // Contexts that are not from a browser stop here, so fitment, orientation and
            // facilities stay unset for them.
            if (!context.IsBrowser)
            {
                return;
            }


            //装修程度
            string fitment = string.Empty;
            if (FFHelper.TrySubString1(housexinxi, "装修程度：", "<div", out fitment))
            {
                data.FitmentType = FFHelper.ClearHTML(fitment);
            }

            //------------------------朝向------------------------------
            string chaoxiang = string.Empty;
            if (FFHelper.TrySubString1(housexinxi, "朝向", "</td>", out chaoxiang))
            {
                data.HouseOri = FFHelper.ClearHTML(chaoxiang);
            }

            //使用情况
            string havestr = string.Empty;
            if (FFHelper.TrySubString1(housexinxi, "基础设施：", "</tr>", out havestr))
            {
                // Facility text is split on ASCII commas and appended. Both facility rows add to
                // the same HouseHave list, so matches from each accumulate.
                havestr = FFHelper.ClearHTML(havestr);
                
                data.RentData.HouseHave.AddRange(havestr.Split(','));
            }

            if (FFHelper.TrySubString1(housexinxi, "设备情况：", "</tr>", out havestr))
            {
                havestr = FFHelper.ClearHTML(havestr);

                data.RentData.HouseHave.AddRange(havestr.Split(','));
            }
        }
    }

}
