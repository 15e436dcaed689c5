using System.Collections.Generic;
using System.Drawing;

namespace HouseClientHelper
{
    /// <summary>
    /// 一张房源单要画的内容：版式、主色、横竖版，标题（小区）、副标题（价格）、租售（Type），
    /// 各项资料（Values，项名 → 值），图片，门店标志和名称，以及联系人、电话、微信。
    /// </summary>
    public class PrintSetting
    {
        public PrintStyle Style;
        public Color MainColor = Color.Red;
        public bool IsHorizontal;
        public string Title;
        public string SubTitle;
        /// <summary>"售" 或 "租"</summary>
        public string Type;
        public Dictionary<string, string> Values = new Dictionary<string, string>();
        public List<string> Images = new List<string>();
        public Image LogoImage;
        public string LogoTitle;
        /// <summary>是否印联系方式</summary>
        public bool DisplayConect;
        public string DispalyName;
        public string MobileNo;
        public string Weixin;
    }
}
