using System;
using System.Collections.Generic;
using HouseClient;
using System.Windows.Forms;
using System.Text;
using Openlab.Utils.Html;
using HtmlElement = Openlab.Utils.Html.HtmlElement;

namespace HouseClient.WebInfoExtracter.Website
{
	/// <summary>
	/// Fills its own HouseData from a listing page; sale and rental pages go through the same
	/// parser.
	/// </summary>
	public class IhkSpiderForBrowser : HouseData 
	{
		public override void GetData (IDddWebBrowser browser)
		{
			CollectContext context = new CollectContext(browser, System.Text.Encoding.UTF8);
			GetData (context, this);
		}
		
		/// <summary>
		/// Both sale and rental entry points run the same parse, because the data type is decided
		/// from the page URL, not from the caller.
		/// </summary>
		public override void GetSellData (WebBrowser browser)
		{
			this.GetData (browser);
		}
		
		public override void GetRentData (WebBrowser browser)
		{
			this.GetData (browser);
		}
		
		public void GetData (WebBrowser browser)
		{
			CollectContext context = new CollectContext(browser, System.Text.Encoding.UTF8);
			GetData (context, this);
		}
		
		/// <summary>
		/// Each field is written only when its element or label is found, so values missing from
		/// the page keep what the record already held.
		/// </summary>
		public static void GetData(CollectContext context, HouseData data)
		{
			// The page address alone decides sale or rental: any URL containing "esf" is a sale,
			// every other URL is a rental.
			if(FFHelper.ContainsString(context.PageUrl, "esf"))
			{//二手房
				data.DataType = HouseDataType.SellData;
			}
			else
			{//出租房
				data.DataType = HouseDataType.RentData;
			}
			//标题
			HtmlElement element = null;
			if(OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagAndClass, "div", "x_mianpictit", ref element))
			{
				data.Title = element.Text.Trim();
			}
			
			//售价
			HtmlElement priceEle = null;
			if(OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagAndId, "strong", "h_shoujia", ref priceEle))
			{
				PerDataExtracter.TryParsePrice(priceEle.Text, ref data);
			}
			
			HtmlElement element2 = null;
			if(OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagAndClass, "div", "x_mianpicr", ref element2))
			{//包含基本信息
				//整租 | 10室 | 5万元 / 月(押一付一) | 厨 | 浴 | 电梯 | 南 北 | 35平米
				if(FFHelper.ContainsString(element2.HTML, "整租"))
				{
					data.RentData.RentType = RentType.Entire;
				}
				else
				{
					data.RentData.RentType = RentType.RentWithOthers;
				}
				//户型 <strong style="font-style: inherit; font-variant: inherit; font-weight: inherit; font-stretch: inherit; font-size: inherit; line-height: inherit; font-family: inherit; vertical-align: baseline">3室1厅1厨0卫</strong>
				string str = string.Empty;
				// Each field is cut from the label up to the next closing tag, so the inline style
				// markup between them is left for the parser to strip.
				if(FFHelper.TrySubString1(element2.HTML, "户型", "</strong>", out str))
				{
					PerDataExtracter.TryParseHouseType1(str, ref data);
				}
				//面积 <strong style="font-style: inherit; font-variant: inherit; font-weight: inherit; font-stretch: inherit; font-size: inherit; line-height: inherit; font-family: inherit; vertical-align: baseline">40平米</strong>
				string areaStr = string.Empty;
				if(FFHelper.TrySubString1(element2.HTML, "面积", "</strong>", out areaStr))
				{
					PerDataExtracter.TryParseBuildArea(areaStr, ref data);
				}
				//装修：<span class="m1_cen"><span style="font-style: inherit; font-variant: inherit; font-weight: inherit; font-stretch: inherit; font-size: inherit; line-height: inherit; font-family: inherit; vertical-align: baseline">装修</span>：中等装修</span></strong>
				string fitment = string.Empty;
				if(FFHelper.TrySubString1(element2.HTML, "装修：", "</span>", out fitment))
				{
					data.FitmentType = FFHelper.ClearHtmlAndStrings(fitment, "：");
				}
				//朝向：<span style="font-style: inherit; font-variant: inherit; font-weight: inherit; font-stretch: inherit; font-size: inherit; line-height: inherit; font-family: inherit; vertical-align: baseline">朝向</span>：南北</span></strong>
				if(FFHelper.TrySubString1(element2.HTML, "朝向：", "</span>", out fitment))
				{
					data.HouseOri = FFHelper.ClearHtmlAndStrings(fitment, "：");
				}
				//楼层：<span style="font-style: inherit; font-variant: inherit; font-weight: inherit; font-stretch: inherit; font-size: inherit; line-height: inherit; font-family: inherit; vertical-align: baseline">楼层</span>：5 / 6 层</span></strong>
				string floorStr = string.Empty;
				if(FFHelper.TrySubString1(element2.HTML, "楼层：", "</span>", out floorStr))
				{
					PerDataExtracter.TryParseHouseFloor(floorStr, ref data);
				}
				//年代：<span style="font-style: inherit; font-variant: inherit; font-weight: inherit; font-stretch: inherit; font-size: inherit; line-height: inherit; font-family: inherit; vertical-align: baseline">年代</span>：1996</span></strong>
				string ageStr = string.Empty;
				if(FFHelper.TrySubString1(element2.HTML, "年代：", "</span>", out ageStr))
				{
					data.HouseAge = PerDataExtracter.ParseHouseYear(ageStr);
				}
				
			}
			
			HtmlElement jjr = null;
			if(OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagAndId, "strong", "jingjirenName", ref jjr))
			{
				data.CustomerData.Customer = jjr.Text.Trim();
			}
			
			HtmlElement jjrPhone = null;
			if(OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagAndId, "strong", "jingjirenPhono", ref jjrPhone))
			{
				data.CustomerData.CustomerTel = jjrPhone.Text.Trim();
			}
			
			HtmlElement addrEle = null;
			if(OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagAndClass, "div", "x_mianpicradd", ref addrEle))
			{//物业地址：...</span>
				string address = string.Empty;
				if(FFHelper.TrySubString1(addrEle.HTML, "物业地址：", "</span>", out address))
				{
					data.Address = FFHelper.ClearHTML(address);
				}
			}
			
			//小区：items:
			List<HtmlElement> iems;
			// The element2 variable is reused for the breadcrumb block, so it no longer refers to
			// the basic-info block after this point.
			if(OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagAndClass, "div", "mian_van", ref element2))
			{
				iems = element2.GetElementsByTagName("a");
				if(iems.Count > 2)
				{
					// The "二手房" and "租房" words are stripped because the breadcrumb text carries
					// the listing kind next to the name.
					data.Wymc = FFHelper.ClearHtmlAndStrings(iems[2].Text, "二手房", "租房");
				}
				if(iems.Count > 3)
				{
					data.CommName = FFHelper.ClearHtmlAndStrings(iems[3].Text, "二手房", "租房");
				}
				if(iems.Count > 4)
				{
					data.AreaName = FFHelper.ClearHtmlAndStrings(iems[4].Text, "二手房", "租房");
				}
			}
			
			HtmlElement comment = null;
			if(OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagAndClass, "div", "x_Comment", ref comment))
			{
				HtmlElement pele = null;
				if(OpenlabHtmlHelper.TryGetTopHtmlElement(comment, "p", ref pele))
				{
					data.Content = pele.HTML;
				}
			}
			// Falls back to the community block only when the comment paragraph was missing or
			// empty, so a found description is never overwritten.
			if(string.IsNullOrEmpty(data.Content))
			{
				if(OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagAndClass, "div", "x_Charright_xiaoqu", ref comment))
				{
					data.Content = comment.HTML;
				}
			}
			
			//house images
			HtmlElement syclass = null;
			if(OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagAndClass, "div", "x_mianpiclt", ref syclass))
			{
				iems = syclass.GetElementsByTagName("img");
				for(int i=0;i<iems.Count;i++)
				{
					HouseImage image = PerDataExtracter.ParseHouseImageByImageHtmlElement(iems[i]);
					// Image sources may be relative, so each is resolved against the page URL
					// before it is stored.
					image.Image = FFHelper.GetAbsoluteUrl(image.Image, context.PageUrl);
					data.AddPictureByHouseImage(image);
				}
			}
			
		}

	}
}
