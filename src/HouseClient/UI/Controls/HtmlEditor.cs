using System.Windows.Forms;

namespace HouseClient.UI.Controls
{
    /// <summary>
    /// 房源描述的编辑框：Text 为描述的 HTML（段落可直接写成文字）。
    /// </summary>
    public class HtmlEditor : TextBox
    {
        public HtmlEditor()
        {
            this.Multiline = true;
            this.ScrollBars = ScrollBars.Vertical;
            this.AcceptsReturn = true;
        }
    }
}
