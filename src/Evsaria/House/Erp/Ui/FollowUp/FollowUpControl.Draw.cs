using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Evsaria.House.Erp.Ui.FollowUp
{
    /// <summary>
    /// 控件高度发生变化
    /// </summary>
    /// <param name="height"></param>
    public delegate void HeightChangedDelegate(int height);
}
