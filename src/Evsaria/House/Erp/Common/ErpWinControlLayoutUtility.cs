using System.Drawing;
using System.Windows.Forms;
namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// control layout helper
    /// </summary>
    public class ErpWinControlLayoutUtility
    {
        /// <summary>
        /// 设置X坐标
        /// </summary>
        /// <param name="c">control instance</param>
        /// <param name="dependent">dependent control</param>
        /// <param name="interval">margin</param>
        public static void SetX(Control c, Control dependent, int interval)
        {
            // Puts c to the right of dependent, leaving interval pixels between them, and keeps
            // c's own Y. Example: dependent at X 10 with width 80 and interval 5 gives c an X of
            // 95.
            c.Location = new Point(dependent.Location.X + dependent.Width + interval, c.Location.Y);
        }
    }
}
