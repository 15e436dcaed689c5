/*
 * Holds a static map, shared by all editors, from the bare name of a temp image file to the one or
 * two older file paths recorded when two images are swapped.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Gipmis.Client.Controls;
using System.Web;
using HouseCommon;
using HouseClient;
using System.Drawing.Drawing2D;
using HouseClientHelper.Common;
using HouseClientHelper.Ui;
using HouseClientHelper;
namespace HouseClient
{
    /// <summary>
    /// 房源编辑器窗体类
    /// </summary>
    public partial class HouseEdit : BaseForm
    {
        internal static Dictionary<string, DelImageArgs> dictImageDelPath = new Dictionary<string, DelImageArgs>();

        public static Form _WeChat8;

        public class DelImageArgs
        {
            public string Img1;
            public string Img2;
        }
    }
}
