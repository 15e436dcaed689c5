using System;
using System.Windows.Forms;

namespace Evsaria.House.Erp.ErpControl
{
    /// <summary>
    /// 标记标签:有底色的小标签,宽度随文字变化
    /// </summary>
    public class ErpMarkLabel1 : Label
    {
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.Width = this.PreferredWidth + 4;
        }
    }
}
