using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Evsaria.Common.Helper;
using Evsaria.CommonControl.Ctrl;
using Evsaria.House.Erp.Business;
using Evsaria.House.Erp.ErpResource;

namespace Evsaria.House.Erp.Ui.FollowUp
{
    /// <summary>
    /// 控件高度发生变化
    /// </summary>
    /// <param name="height"></param>
    public delegate void HeightChangedDelegate(int height);
}
