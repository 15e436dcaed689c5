/*
 * A flat button with white, centred text on a fixed background colour; it is used for the item
 * buttons in ErpMultipleValuesButton's pop-up panel.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Evsaria.House.Erp.ErpControl
{
    public class ErpButton2 : Button
    {
        public ErpButton2()
        {
            this.BackColor = System.Drawing.ColorTranslator.FromHtml("#77AFD6");
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.FlatStyle = FlatStyle.Flat;
            this.ForeColor = System.Drawing.Color.White;
        }
    }
}
