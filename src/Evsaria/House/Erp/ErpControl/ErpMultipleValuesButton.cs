/*
 * A button that shows a panel of item buttons, one for each DD_KeyValues entry, while the cursor
 * is over it or over the panel. Clicking an item raises this button's own Click with a
 * MulValuesEventArgs that holds the entry's key. The panel is built on the first mouse move, added
 * to the parent form and then reused. Entries added to DD_KeyValues after that never appear. Every
 * mouse move or leave on the button, the panel or an item calls SetPanelVisible. That call shows
 * and places the panel, or hides it, and switches the button's colour to match.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Evsaria.House.Erp.Common;

namespace Evsaria.House.Erp.ErpControl
{
    /// <summary>
    /// 输入框中按钮，hover的时候弹出多个下拉值
    /// </summary>
    public class ErpMultipleValuesButton : Button
    {
        #region 定义

       
        public class MulValuesEventArgs : EventArgs
        {
            /// <summary>
            /// Key of the chosen DD_KeyValues entry. Click handlers must cast their EventArgs to
            /// MulValuesEventArgs to read it.
            /// </summary>
            public string Key;
        }
        #endregion



        #region 属性

        /// <summary>
        /// Key为返回的值，Value为名称
        /// </summary>
        public Dictionary<string,string> DD_KeyValues=new Dictionary<string,string>();

        /// <summary>
        /// Static, so all instances share them. The button shows _ThisColor while the panel is
        /// hidden and _PanelColor while it is open.
        /// </summary>
        private static Color _ThisColor = System.Drawing.ColorTranslator.FromHtml("#77AFD6");
        private static Color _PanelColor=Color.Khaki;
        /// <summary>
        /// Pixel gap between stacked item buttons and after the last one.
        /// </summary>
        private static int _Interval=5;
        /// <summary>
        /// Null until the first CreatePanel call, and never rebuilt after that.
        /// </summary>
        private Panel _panel = null;

        #endregion




        #region 方法


        public ErpMultipleValuesButton()
        {
            this.BackColor = _ThisColor;
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.FlatStyle = FlatStyle.Flat;
            this.ForeColor = System.Drawing.Color.White;
            this.MouseMove += delegate(object sender, MouseEventArgs e)
            {
                SetPanelVisible();
            };
            this.MouseLeave += delegate(object sender, EventArgs e)
            {
                SetPanelVisible();
            };
        }


        /// <summary>
        /// 判定鼠标是否在此按钮区域内或弹出的panel区域内
        /// </summary>
        /// <returns></returns>
        private bool InThisOrPanel()
        {
            // Both rectangles are converted to screen coordinates so they can be compared with
            // Cursor.Position. _panel must already exist, which is why SetPanelVisible calls
            // CreatePanel first.
            bool inthis = this.RectangleToScreen(this.ClientRectangle).Contains(Cursor.Position);
            bool incmb= _panel.RectangleToScreen(_panel.ClientRectangle).Contains(Cursor.Position);

            return inthis || incmb;
        }

        private void SetPanelVisible()
        {
            // Builds the panel on the first call only, so the hit test below always has a panel to
            // check.
            CreatePanel();
            bool flag = InThisOrPanel();
            
            if (flag)
            {
                int x = 0, y = 0;
                int right = 0, bottom = 0;
                //得到下拉框弹出的位置
                ErpWinControlUtility.GetFormArea(this, out x,out y,out right,out bottom);
                int pleft=0,ptop=0;
                // The panel starts just past the button's right side. If it would cross x, it
                // flips to end near right. Example: right 100, button width 60, panel width 80, x
                // 200 gives 155; 155+80 > 200, so it becomes 100-80+5 = 25.
                pleft = right+this.Width-5;
                if (pleft + _panel.Width > x)
                {
                    pleft = right-_panel.Width+5;
                }
                ptop = bottom;
                if (ptop + _panel.Height > y)
                {
                    // If the panel would cross y, it is raised so its bottom lines up with bottom
                    // plus the button height.
                    ptop = bottom+this.Height - _panel.Height;
                }
                _panel.Location = new Point(pleft, ptop);

                _panel.Visible = true;
                this.BackColor = _PanelColor;
            }
            else
            {
                _panel.Visible = false;
                this.BackColor = _ThisColor;

            }

        }

        private void CreatePanel()
        {
            if (_panel == null)
            {
                _panel = new Panel();
                int left=5,top = _Interval;
                int maxWidth = 0;
                List<ErpButton2> btns  = CreateBtton();
                foreach (ErpButton2 btn in btns)
                {
                    if (btn.Width > maxWidth)
                    {
                        maxWidth = btn.Width;
                    }
                    _panel.Controls.Add(btn);
                    btn.Location = new Point(left, top);

                    // Each item sits _Interval below the one before. Two 23-pixel buttons land at
                    // 5 and 33, and top ends at 61, which becomes the panel height.
                    top = btn.Location.Y+btn.Height+_Interval;
                }

                //避免两个Panel的的出现位置不协调
                this.FindForm().Controls.Add(_panel);
                // Width is the widest item plus a gap on each side; items start at left 5.
                _panel.Width = maxWidth + _Interval * 2;
                _panel.Height = top;
                _panel.BackColor = _PanelColor;
                // Keeps the panel above the form's other controls, which were added before it.
                _panel.BringToFront();

                //不管是鼠标放在此按钮还在_panel上，都会调用此事件以显示_panel
                _panel.MouseMove += delegate(object sender, MouseEventArgs e)
                {
                    SetPanelVisible();
                };
                _panel.MouseLeave += delegate(object sender, EventArgs e)
                {
                    SetPanelVisible();
                };
            }
        }

        /// <summary>
        /// 根椐DD_KeyValues创建这个ErpButton2集合
        /// </summary>
        /// <returns></returns>
        private List<ErpButton2> CreateBtton()
        {
            List<ErpButton2> btns=new List<ErpButton2>();
            foreach(KeyValuePair<string,string> kv in DD_KeyValues)
            {
                ErpButton2 btn = new ErpButton2();
                btn.Text=kv.Value;
                MulValuesEventArgs args=new MulValuesEventArgs();
                // A new args object is made for each entry and captured by that entry's closure,
                // so each item reports its own key.
                args.Key=kv.Key;
                btn.Click+=delegate(object sender,EventArgs e){
                    // OnClick raises this button's Click, so callers listen here and never on the
                    // item buttons.
                    OnClick(args);
                };
                btn.MouseMove += delegate(object sender, MouseEventArgs e)
                {
                    SetPanelVisible();
                };
                btn.MouseLeave += delegate(object sender, EventArgs e)
                {
                    SetPanelVisible();
                };
                btns.Add(btn);
            }

            return btns;
        }

        #endregion


    }
}
