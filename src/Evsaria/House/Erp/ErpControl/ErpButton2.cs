/*
 * Same behaviour as ErpButton1, with its own enabled colour: a flat white-text button that
 * switches to silver when disabled and back when re-enabled.
 */
using System;
using System.Drawing;

namespace Evsaria.House.Erp.ErpControl
{
    public class ErpButton2 : System.Windows.Forms.Button
    {
        public static Color _bcolor_Enabled1 = ColorTranslator.FromHtml("#77AFD6");
        public static Color _bcolor_Enabled0 = Color.Silver;

        public ErpButton2()
        {
            this.BackColor = _bcolor_Enabled1;
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ForeColor = Color.White;
            // Both colours are public static fields read at each toggle, so reassigning them
            // affects all ErpButton2 instances from their next Enabled change.
            this.EnabledChanged += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    this.BackColor = this.Enabled ? _bcolor_Enabled1 : _bcolor_Enabled0;
                });
        }
    }
}
