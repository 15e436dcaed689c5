/*
 * A flat WinForms button with two fixed colour schemes, switched by the DD_Selected property. The
 * setter is the only code that changes BackColor and ForeColor. The Paint handler reads BackColor
 * each time it runs, so its border follows whichever scheme is active.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace PridaRel.Common.WinForm.Controls
{
    public class ErpButton3 : Button
    {
        public ErpButton3()
        {
            this.FlatStyle = FlatStyle.Flat;
            // This builds a Regular-style copy of the inherited font, so the button never starts
            // out bold or italic.
            this.Font = new Font(this.Font, FontStyle.Regular);

            this.Paint += (sender, e) =>
            {
                // The handler paints a 1-pixel border on all four edges in the current back
                // colour, over the border that the flat style draws, so the button shows no
                // separate outline.
                ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle,
                this.BackColor, 1, ButtonBorderStyle.Solid,//左边
                this.BackColor, 1, ButtonBorderStyle.Solid,//上边
                this.BackColor, 1, ButtonBorderStyle.Solid,//右边
                this.BackColor, 1, ButtonBorderStyle.Solid);//底边
            };

            // The constructor goes through the setter instead of the field, because only the
            // setter applies the unselected colours.
            this.DD_Selected = false;
        }

        /// <summary>
        /// This is the selected back colour; the line below holds the unselected one. They pair
        /// with the fore colours further down.
        /// </summary>
        private static Color _bcolor_Selected = ColorTranslator.FromHtml("#414F6B");
        private static Color _bcolor_UnSelected = ColorTranslator.FromHtml("#E1E1E1");
        private bool _dd_Selected = false;

        private static Color _foreColor_Selected = System.Drawing.Color.White;
        private static Color _foreColor_UnSelected = System.Drawing.Color.Black;

        [DefaultValue(false)]
        [Browsable(true)]
        public bool DD_Selected
        {
            get { return _dd_Selected; }
            set
            {
                // The field must be stored first, because the check below reads it back through
                // the getter.
                _dd_Selected = value;
                if (this.DD_Selected == true)
                {
                    this.BackColor = _bcolor_Selected;
                    this.ForeColor = _foreColor_Selected;
                }
                else
                {
                    this.BackColor = _bcolor_UnSelected;
                    this.ForeColor = _foreColor_UnSelected;
                }
            }
        }
    }
}
