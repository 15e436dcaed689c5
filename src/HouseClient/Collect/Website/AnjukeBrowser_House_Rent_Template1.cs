/*
 * Turns one rental listing page into a HouseData record. The constructor fixes the record's
 * subtype and data type and parses the page once into an HtmlDocument. SetData then walks every
 * div and picks, by class name, which fields to fill. After that loop it reads the contact name
 * and number from the raw HTML. GetRentData handles the labelled li rows of the info block and
 * calls GetPayment for the bracketed text after the rent. All results are written to the HouseData
 * held in _houseData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// Construct with the record and the page HTML, then call SetData; fields whose markers or
    /// elements are missing from the page keep the value the record already had.
    /// </summary>
    public class AnjukeBrowser_House_Rent_Template1
    {
        /// <summary>
        /// The record being filled; the constructor and every parsing step write into it.
        /// </summary>
        private HouseData _houseData;
        /// <summary>
        /// Parsed once in the constructor and shared by SetData's element searches and its raw-text
        /// marker searches through the HTML property.
        /// </summary>
        private HtmlDocument _htmlDocument;
        public AnjukeBrowser_House_Rent_Template1(HouseData houseData, string html)
        {
            this._houseData = houseData;
            // SubType and DataType are set only here; nothing in SetData or GetRentData changes
            // them afterwards.
            this._houseData.SubType = HouseDataSubType.ShangYePuTong;
            this._houseData.DataType = HouseDataType.Rent;
            this._htmlDocument = HtmlDocument.Create(html);
        }
        public void SetData()
        {
            // The h1 text is only a first guess for the title: a div whose class contains
            // "landlord_title", met later in the loop, replaces it.
            List<HtmlElement> divs = this._htmlDocument.GetElementsByTagName("div");
            List<HtmlElement> hs = this._htmlDocument.GetElementsByTagName("h1");
            if (hs.Count > 0)
            {
                this._houseData.Title = hs[0].Text.Trim();
            }
            foreach (HtmlElement div in divs)
            {
                string className = div.GetAttributeString("class",string.Empty);
                if(String.IsNullOrEmpty(className)==false)
                {
                    if(className=="clear_box"||className.Contains("crumbs_nav")||className.Contains("landlord_navigate"))
                    {
                        List<HtmlElement> as_a = div.GetElementsByTagName("a");
                        // With more than four links, the last three become Wymc, CommName and
                        // AreaName with "租房" removed; five links give indices 2, 3 and 4. With
                        // four or fewer links, all three fields stay unchanged.
                        if(as_a.Count>4)
                        {
                            this._houseData.Wymc = as_a[as_a.Count - 3].Text.Trim().Replace("租房","");
                            this._houseData.CommName = as_a[as_a.Count - 2].Text.Trim().Replace("租房", "");
                            this._houseData.AreaName = as_a[as_a.Count - 1].Text.Trim().Replace("租房", "");
                        }
                    }
                    else if (className.Contains("landlord_title"))
                    {
                        this._houseData.Title = div.Text.Trim();
                    }
                    else if (className.Contains("prop_top_info") || className.Contains("rent_info")|| className.Contains("propinfo"))
                    {
                        // If several divs match these classes, rows from later divs overwrite
                        // values set from earlier ones.
                        List<HtmlElement> li = div.GetElementsByTagName("li");                        
                        this.GetRentData(li);
                    }
                    else if (className == "prop_intro_config")
                    {
                        List<HtmlElement> lis = div.GetElementsByTagName("li");
                        // The first li is skipped because the loop starts at 1. The remaining
                        // items are appended to RentData.HouseHave, but GetRentData's "配置" row
                        // replaces that list with a new one. Items added here therefore survive
                        // only when this div comes after the info block in document order.
                        if (lis.Count > 1)
                        {
                            for (int i = 1; i < lis.Count;i++ )
                            {
                                this._houseData.RentData.HouseHave.Add(lis[i].Text.Trim());
                            }
                        }
                    }
                    else if (className=="content prop_inrto_text"||className=="descript")
                    {
                        // The div's HTML rather than its Text is stored, so the description keeps
                        // its markup.
                        this._houseData.Content = div.HTML;
                    }
                    else if (className == "images"||className== "prop_intro_pho txt_c")
                    {
                        List<HtmlElement> images = div.GetElementsByTagName("img");
                        foreach (HtmlElement image in images)
                        {
                            HouseImage h = PerDataExtracter.ParseHouseImageByImageHtmlElement(image);
                            // Images whose markup mentions "房型" go to the floor-plan list; every
                            // other image goes to the general gallery.
                            if (FFHelper.ContainsString(image.XHTML, "房型"))
                            {
                                h.ImageType = HouseImageEnum.HouseType;
                                this._houseData.HouseTypeImages.Add(h);
                            }
                            else
                            {
                                h.ImageType = HouseImageEnum.HouseImages;
                                this._houseData.Images.Add(h);
                            }
                        }
                    }
                    
                }
            }
            // When the page carries the "房东未公开手机号" notice, the name and number are read from the
            // bracketed text after "messageContent". If that marker is absent, both fields get the
            // placeholder "房东未公开". If the marker is present but has no bracket pair, neither field
            // is set.
            if (FFHelper.ContainsString(this._htmlDocument.HTML, "房东未公开手机号"))
            {
                string content = string.Empty;
                if (FFHelper.TrySubString1(this._htmlDocument.HTML, "\"messageContent\"", "</", out content))
                {
                    if (FFHelper.TrySubString1(content, "(", ")", out content))
                    {
                        // The last run of digits is kept as text, so leading zeros are preserved.
                        string tel = System.Text.RegularExpressions.Regex.Match(content, @"[0-9]+", System.Text.RegularExpressions.RegexOptions.RightToLeft).Value;
                        this._houseData.CustomerData.CustomerTel = tel;
                        // The part of the bracket text before the number becomes the
                        // contact name.
                        FFHelper.TrySubString1(content, "", this._houseData.CustomerData.CustomerTel, out content);
                        this._houseData.CustomerData.Customer = content;
                    }
                }
                else 
                {
                    this._houseData.CustomerData.Customer = "房东未公开";
                    this._houseData.CustomerData.CustomerTel = "房东未公开";
                }
            }
            else 
            {
                string content = string.Empty;
                // Without the notice, the text after "tel_jingji" up to the next "</span>" is
                // used. The number is the text between the first '>' and the following '<' after
                // "<strong", and the name is whatever TrySubString4 yields after '>'. Each field
                // is assigned only when its own extraction succeeds.
                if (FFHelper.TrySubString1(this._htmlDocument.HTML, "\"tel_jingji\"", "</span>", out content))
                {
                    string username = string.Empty;
                    string tel = string.Empty;
                    if (FFHelper.TrySubString1(content, "<strong", "", out tel))
                    {
                        if (FFHelper.TrySubString1(tel, ">", "<", out tel))
                        {
                            this._houseData.CustomerData.CustomerTel = tel;
                        }
                    }
                    if (FFHelper.TrySubString4(content, ">", "", out username))
                    {
                        this._houseData.CustomerData.Customer = username;
                    }
                }
            }
        }
        /// <summary>
        /// Each li's label from HouseData.GetTitle selects the field, and HouseData.GetInfo
        /// supplies the value. Labels not listed are ignored, and a repeated label overwrites the
        /// earlier value.
        /// </summary>
        private void GetRentData(List<HtmlElement> liList)
        {
            foreach (HtmlElement li in liList)
            {
                string title = HouseData.GetTitle(li.Text);
                switch (title)
                {
                    case "租金":
                        {
                            string XX = HouseData.GetInfo(li.Text);
                            // Without a '元' the whole rent text is parsed as the price; a
                            // failed float parse leaves Price at 0.
                            int position = XX.IndexOf('元');
                            // For "1500元(押一付三)" the price text is "1500", so Price becomes 1500.
                            string price = (position > -1 ? XX.Substring(0, position) : XX).Trim();
                            float.TryParse(price,out this._houseData.Price);
                            string XXX = this.GetPayment(XX);
                            this._houseData.RentData.Payment = HousePayment.Parse(XXX);
                        }
                        break;
                    case "房型":
                        {
                            this._houseData.HouseType = new HouseType( HouseData.GetInfo(li.Text)  );
                            // The whole li text is searched for "整租", so any other value,
                            // including a row without it, is stored as HeZu.
                            if (li.Text.IndexOf("整租") > -1)
                            {
                                this._houseData.RentData.RentType = RentType.ZhengZu;
                            }
                            else
                            {
                                this._houseData.RentData.RentType = RentType.HeZu;
                            }
                        }
                        break;
                    case "地址":
                        this._houseData.Address = HouseData.GetInfo(li.Text);
                        break;
                    case "装修":
                        this._houseData.FitmentType = HouseData.GetInfo(li.Text);
                        break;
                    case "楼层":
                        // ParseFloor writes its results straight into HouseFloor.ProFloor and
                        // HouseFloor.FloorNum through the ref arguments.
                        this._houseData.ParseFloor( HouseData.GetInfo(li.Text),ref this._houseData.HouseFloor.ProFloor,ref this._houseData.HouseFloor.FloorNum);
                        break;
                    case "面积":
                        {
                            string area = HouseData.GetInfo(li.Text);
                            // The number before "平米" is read; without "平米" the first number is taken.
                            int index = area.IndexOf("平米");
                            // "89.5平米" gives "89.5". "约89㎡" has no "平米", so the regex takes the
                            // first number, "89". A failed parse leaves BuildArea at 0.
                            float.TryParse(index < 0 ? System.Text.RegularExpressions.Regex.Match(area, @"[0-9.]+").Value : area.Substring(0, index), out this._houseData.BuildArea);
                        }
                        break;
                    case "朝向":
                        this._houseData.HouseOri = HouseData.GetInfo(li.Text);
                        break;
                    case "类型":
                        this._houseData.BuildType = HouseData.GetInfo(li.Text);
                        break;
                    case "配置":
                        // The new list replaces any earlier one. Split keeps empty entries, so "床
                        // 空调" with two spaces yields three items, one of them empty.
                        this._houseData.RentData.HouseHave = new List<string>( HouseData.GetInfo(li.Text).Split(' ','、'));                        
                        break;
                }
            }
        }
        /// <summary>
        /// Returns the text between the first '(' and the next ')'. With "1500元(押一付三)" this gives
        /// "押一付三"; with no ')' after the '(' it returns an empty string.
        /// </summary>
        private string GetPayment(string text)
        {
            // When there is no '(', IndexOf returns -1 and the increment makes the search start at
            // 0. The text from the start up to the first ')' is then returned; for example
            // "1500元)" gives "1500元".
            int index1 = text.IndexOf('(');            
            index1++;
            int index2 = text.IndexOf(')',index1);
            if (index2 < 0)
            {
                return string.Empty;
            }
            string result = text.Substring(index1 , index2 - index1);
            return result;
        }
    }
}
