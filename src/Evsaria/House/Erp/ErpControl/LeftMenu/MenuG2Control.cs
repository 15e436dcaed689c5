using System;
using System.Windows.Forms;
using System.Drawing;
using Partner.Common;

namespace Evsaria.House.Erp.ErpControl.LeftMenu
{
    /// <summary>
    /// menu control
    /// </summary>
    public class MenuControlEventArgs : HashtableConvert
    {
        public bool IsClickToG2Tab;
    }

    /// <summary>
    ///  second level menu
    /// </summary>
    public class MenuG2Control
    {
        /// <summary>
        /// parent menu
        /// </summary>
        public MenuG1Control G1 = null;

        /// <summary>
        /// id
        /// </summary>
        public string Id;

        /// <summary>
        /// text
        /// </summary>
        public string Text;

        /// <summary>
        ///  event arguments
        /// </summary>
        public MenuControlEventArgs EventArgs = null;

        /// <summary>
        /// label
        /// </summary>
        public Label Label
        {
            get { return this._label; }
        }

        /// <summary>
        /// panel
        /// </summary>
        /// <remarks>
        /// use panel to enhance control of menu
        /// </remarks>
        public Panel Panel
        {
            get { return this._panel; }
        }

        /// <summary>
        /// geometry
        /// </summary>
        public Point Location
        {
            get { return this._panel.Location; }
            set { this._panel.Location = value; }
        }

        private Label _label = null;

        private Panel _panel = null;

        /// <summary>
        /// create control
        /// </summary>
        /// <param name="g1"> father</param>
        /// <param name="id"> id </param>
        /// <param name="text"> text </param>
        /// <returns></returns>
        public static MenuG2Control Create(MenuG1Control g1, string id, string text)
        {
            // Builds the item without adding its panel to any container. The caller places it
            // through Location and adds Panel to a parent.
            MenuG2Control g2 = new MenuG2Control();
            g2.G1 = g1;
            g2.Id = id;
            g2.Text = text;
            g2.EventArgs = new MenuControlEventArgs();

            // 生成label
            g2._label = new Label();
            // The label is named after the menu id, so the id should be unique among labels that
            // share a parent.
            g2._label.Name = g2.Id;

            // 字体色彩设定
            g2._label.ForeColor = Color.Black;

            g2._label.Text = g2.Text;
            // Sized to its text, again when it takes the menu's font (under Mono a label shorter
            // than its line of text shows nothing).
            g2._label.AutoSize = true;
            // Both the label and the panel handle hover and click, because the label covers part
            // of the panel and would otherwise swallow those events.
            g2._label.MouseEnter += delegate(object sender, EventArgs e)
            {
                g2.MouseEnter();
            };
            g2._label.Click += delegate(object sender, EventArgs e)
            {
                g2.Click(sender, e);
            };

            // 生成panel
            g2._panel = new Panel();
            g2._panel.Width = MenuControl._MenuG2_ItemWidth;
            g2._panel.Height = MenuControl._MenuG2_ItemHeight;
            g2._panel.MouseEnter += delegate(object sender, EventArgs e)
            {
                g2.MouseEnter();
            };

            // Only the panel handles leaving. Moving from the panel onto its label can raise this,
            // so the highlight depends on MouseEnter on the label setting it again.
            g2._panel.MouseLeave += delegate(object sender, EventArgs e)
            {
                // A selected item keeps its highlight when the pointer leaves. Only unselected
                // items go back to transparent.
                if (g2.IsSelected == false) { g2._panel.BackColor = System.Drawing.Color.Transparent; }
            };
            g2._panel.Click += delegate(object sender, EventArgs e)
            {
                g2.Click(sender, e);
            };

            // 将label加入到面板中
            g2._panel.Controls.Add(g2._label);

            // 面板中label的x,坐标设定
            // 这里的right值要与MenuG1Control中的MenuG1_Title_ImageLeft、MenuG1_Title_ImageWidth对应
            int x = 26; // Right
            // 面板中label的y轴，居中对其
            int y = (g2._panel.Height / 2) - (g2._label.PreferredHeight / 2);
            // Centers the label vertically in the panel. Example: a panel height of 30 and a label
            // height of 13 gives y = 15 - 6 = 9.
            g2._label.Location = new Point(x, y);

            return g2;
        }

        /// <summary>
        /// click event process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Click(object sender, EventArgs e)
        {
            // ClickHandler starts out null and has to be assigned before the first click.
            // Otherwise this throws NullReferenceException.
            this.ClickHandler(sender, e);
        }

        private void MouseEnter()
        {
            // Hover uses the same color as selection, so a hovered item and a selected item look
            // the same.
            this._panel.BackColor = MenuControl._Color_G2_MenuSelected;
            this._panel.Cursor = Cursors.Hand;
        }

        public bool IsSelected = false;

        /// <summary>
        /// set panel selected status
        /// </summary>
        public void SetSelected()
        {
            // Sets the flag before the color so that the MouseLeave handler keeps this highlight.
            this.IsSelected = true;
            this._panel.BackColor = MenuControl._Color_G2_MenuSelected;
        }

        /// <summary>
        /// set panel unselected status
        /// </summary>
        public void SetUnSelected()
        {
            this.IsSelected = false;
            // Clears the highlight even when the pointer is still over the panel.
            this._panel.BackColor = Color.Transparent;
        }

        public EventHandler ClickHandler;
    }
}
