using System.Drawing;
using System.Windows.Forms;

namespace Evsaria.House.Erp.ErpControl.LeftMenu
{
    /// <summary>
    /// 菜单1级单击事件
    /// </summary>
    /// <param name="g1"></param>
    public delegate void MenuG1Click(MenuG1Control g1);
    
    /// <summary>
    /// 菜单2级单击事件
    /// </summary>
    /// <param name="g2"></param>
    public delegate void MenuG2Click(MenuG2Control g2);

    /// <summary>
    /// 菜单栏大小变化
    /// </summary>
    /// <param name="point"></param>
    public delegate void SizeChange(Point point);
}
