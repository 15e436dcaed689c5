/*
 * A flat Windows Forms button with white centred text whose background tracks its Enabled state:
 * the class-wide enabled colour while usable, silver when disabled.
 */
using System;
using System.Drawing;

namespace Evsaria.House.Erp.ErpControl
{
    public class ErpButton1 : System.Windows.Forms.Button
    {
        public static Color _bcolor_Enabled1 = ColorTranslator.FromHtml("#F99B65");
        public static Color _bcolor_Enabled0 = Color.Silver;

        public ErpButton1()
        {
            this.BackColor = _bcolor_Enabled1;
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ForeColor = Color.White;
            // The handler reads the public static colour fields at each toggle, so changing them
            // affects every instance whose Enabled flag changes afterwards.
            this.EnabledChanged += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    this.BackColor = this.Enabled ? _bcolor_Enabled1 : _bcolor_Enabled0;
                });
        }
    }
}
