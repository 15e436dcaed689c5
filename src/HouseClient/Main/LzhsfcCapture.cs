/*
 * Reads listing fields from the controls of the page's last form and passes the HouseData to the
 * callback. Each table row is identified by the label in its first cell. Its values sit in the
 * value attributes of the input, select or textarea controls in the second and fourth cells. When
 * the page has no form, the callback receives the data unchanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace HouseClient
{
    public class LzhsfcCapture
    {
        public static void Capture(WebBrowser web, HouseData data, Action<HouseData> callback)
        {
            HtmlDocument doc = web.Document;

            HtmlElementCollection forms = doc.GetElementsByTagName("form");
            HtmlElement form = forms.Count > 0 ? forms[forms.Count - 1] : null;
            if (form != null)
            {
                string txt;
                HtmlElementCollection tds;
                string name, value;
                foreach (HtmlElement tr in form.GetElementsByTagName("tr"))
                {
                    txt = tr.InnerText;
                    tds = tr.GetElementsByTagName("td");
                    // Both ASCII and full-width spaces are removed, so a spaced label such as "建 筑
                    // 面 积" still matches. Every row needs at least one cell.
                    name = HouseData.GetTitle(tds[0].InnerText).Replace(" ", string.Empty).Replace("　", string.Empty);
                    value = null;
                    if (name.Contains("信息类别"))
                    {
                        // The category row keeps its value in the fourth cell rather than the
                        // second, and that value goes to AreaName.
                        data.AreaName = tds[3].GetElementsByTagName("input")[0].GetAttribute("value");
                    }
                    else if (name.Contains("售价"))
                    {
                        data.Price = data.GetPrice(tds[1].GetElementsByTagName("input")[0].GetAttribute("value"));
                    }
                    else if (name.Contains("建筑面积"))
                    {
                        value = tds[1].GetElementsByTagName("input")[0].GetAttribute("value");
                        data.BuildArea = data.GetAreaSize(value);
                        // When GetAreaSize yields 0, the raw text is parsed as a plain number, so
                        // a bare "89.5" still gives 89.5; text that cannot be parsed leaves 0.
                        if (data.BuildArea == 0)
                        {
                            float.TryParse(value, out data.BuildArea);
                        }
                        // The same row's fourth cell carries the layout select, whose value is
                        // handed to ParseSouFun.
                        value = tds[3].GetElementsByTagName("select")[0].GetAttribute("value");
                        data.HouseType.ParseSouFun(value);
                    }
                    else if (name.Contains("装修程度"))
                    {
                        value = tds[1].GetElementsByTagName("select")[0].GetAttribute("value");
                        data.FitmentType = value;
                        // The fitment row also holds the house age in its fourth cell; a
                        // non-numeric value sets HouseAge to 0.
                        value = tds[3].GetElementsByTagName("input")[0].GetAttribute("value");
                        int.TryParse(value, out data.HouseAge);
                    }
                    else if (name.Contains("楼层"))
                    {
                        value = tds[1].GetElementsByTagName("input")[0].GetAttribute("value");
                        data.HouseFloor = HouseFloor.Create1(value);
                    }
                    else if (name.Contains("电话"))
                    {
                        value = tds[1].GetElementsByTagName("input")[0].GetAttribute("value");
                        data.TempCustomerTel = value;
                    }
                    else if (name.Contains("备注"))
                    {
                        value = tds[1].GetElementsByTagName("textarea")[0].GetAttribute("value");
                        data.Content = value;
                    }
                }
            }           

            callback(data);
        }
    }
}
