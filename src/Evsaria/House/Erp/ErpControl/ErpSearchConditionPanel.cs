/*
 * A WinForms panel that shows the conditions a user has picked as a strip of closable chips along
 * its bottom edge. An optional more button switches the panel between a collapsed and an expanded
 * height. Callers add and remove conditions by key, and each change rebuilds the chips in Index
 * order and shows or hides the strip. Every applied height change also moves a linked panel below,
 * keeping the gap between them and keeping the linked panel's bottom edge in place. DD_Init must
 * run after the panel is sized and placed, because it reads the current geometry and adds the
 * permanent clear chip.
 */
using HouseClient.WebInfoExtracter;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evsaria.House.Erp.ErpControl
{
    public class ErpSearchConditionPanel : Panel
    {
        /// <summary>
        /// Called after a chip's close link is clicked and the list has already been updated; it
        /// receives the item that was closed, which is the clear item itself when the clear chip
        /// was clicked.
        /// </summary>
        public Action<DD_ConditionItem> DD_ClosedHandler;

        /// <summary>
        /// The linked panel's position after its last move; DD_LinkagePanel_Change compares the new
        /// Y against it to work out how much the height must change.
        /// </summary>
        private Point _dd_linkagePanel_lastLocation;
        private Panel _dd_linkagePanel;

        private Panel _dd_panel_selected;
        private Label _dd_panel_selected_label;
        /// <summary>
        /// A single font shared by every chip's close link; it is owned by this panel and disposed
        /// with it.
        /// </summary>
        private Font _dd_closeFont = new System.Drawing.Font("arial", 9f);

        public class DD_ConditionItem
        {
            public int Index;

            public string Key;

            public string Text;

            public Panel Control;
        }
        /// <summary>
        /// A permanent chip that removes all other conditions. Its Index of 999 sorts it after any
        /// condition with a smaller index, and DD_Clear keeps it, so once DD_Init has added it a
        /// count above 1 means at least one real condition is selected.
        /// </summary>
        private DD_ConditionItem _clearItem = new DD_ConditionItem() { Index = 999, Key = "clear", Text = "清除" };
        private List<DD_ConditionItem> _dd_conditionList = new List<DD_ConditionItem>();

        /// <summary>
        /// The vertical gap between this panel's bottom and the linked panel's top, captured in
        /// DD_Init and kept on every applied resize.
        /// </summary>
        private int _dd_linkagePanel_Space = 0;

        /// <summary>
        /// The collapsed height, used when the more button is shown and switched off; the
        /// constructor sets it to 35.
        /// </summary>
        public int DD_Condition_Minimize_Height
        {
            get { return _dd_Condition_Minimize_Height; }
            set { _dd_Condition_Minimize_Height = value; }
        }
        private int _dd_Condition_Minimize_Height = 0;

        /// <summary>
        /// The expanded height without the chip strip: the height at DD_Init time minus the strip's
        /// height.
        /// </summary>
        private int _dd_Condition_Maximize_Height = 0;

        private Button _dd_button_more;

        private bool _dd_Button_More_Visible = false;
        [System.ComponentModel.Browsable(true)]
        public bool DD_Button_More_Visible
        {
            get { return _dd_Button_More_Visible; }
            // Also shows or hides the button; this works from the designer because the constructor
            // creates the button first. When this is false and DD_IsFixedHeight is true,
            // DD_MainPanel_Height ignores every height change.
            set
            {
                _dd_Button_More_Visible = value;
                _dd_button_more.Visible = _dd_Button_More_Visible;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public bool DD_IsFixedHeight
        {
            get { return _dd_IsFixedHeight; }
            set { _dd_IsFixedHeight = value; }
        }

        private bool _dd_IsFixedHeight = true;
        /// <summary>
        /// True while expanded; each click of the more button flips it and swaps the button
        /// caption.
        /// </summary>
        private bool DD_ButtonMore_switch = false;

        public Button DD_Button_More
        {
            get { return _dd_button_more; }
        }

        /// <summary>
        /// The chip strip must exist before its caption label is added to it, and all child
        /// controls must exist before InitLayout runs the layout.
        /// </summary>
        public ErpSearchConditionPanel()
        {
            DD_Condition_Minimize_Height = 35;
            DD_ButtonMore_Init();
            DD_SelectedPanel_Init();
            DD_SelectedPanelLabel_Init();
            DD_MainPanel_Init();
        }
        /// <summary>
        /// Call this once after this panel and the linked panel are placed, because the gap and the
        /// expanded height are read from their current geometry. With a null linkage panel, resizes
        /// move nothing else.
        /// </summary>
        public void DD_Init(Panel linkagePanel)
        {
            _dd_linkagePanel = linkagePanel;
            if (_dd_linkagePanel != null)
            {
                _dd_linkagePanel_lastLocation = _dd_linkagePanel.Location;
                // For example, this panel at Y=10 with height 100 and the linked panel at Y=120
                // gives a gap of 10.
                _dd_linkagePanel_Space = _dd_linkagePanel.Location.Y - (this.Location.Y + DD_MainPanel_Height);
            }
            _dd_Condition_Maximize_Height = this.Height - _dd_panel_selected.Height;
            
            // Adding the clear item rebuilds the chips; with only that item in the list, the strip
            // starts hidden.
            DD_Add(_clearItem);
            DD_Condition_Change();
            DD_MainPanel_Layout();
        }
        /// <summary>
        /// Replaces any existing item with the same key, so keys stay unique in the list, then
        /// rebuilds the chips.
        /// </summary>
        public void DD_Add(DD_ConditionItem item)
        {
            DD_ConditionItem r = null;
            if (DD_TryGet(item.Key, out r))
            {
                _dd_conditionList.Remove(r);
            }
            _dd_conditionList.Add(item);
            DD_SelectedControl_Bind();
        }
        public void DD_Delete(string key)
        {
            DD_ConditionItem r = null;
            if (DD_TryGet(key, out r))
            {
                _dd_conditionList.Remove(r);
            }
            DD_SelectedControl_Bind();
        }
        /// <summary>
        /// Scans the whole list and returns the last item whose key matches under
        /// FFHelper.EqualsString.
        /// </summary>
        private bool DD_TryGet(string key, out DD_ConditionItem r)
        {
            r = null;
            foreach (DD_ConditionItem item in _dd_conditionList)
            {
                if (FFHelper.EqualsString(key, item.Key))
                {
                    r = item;
                }
            }
            return r != null;
        }
        /// <summary>
        /// Walks backwards so removals do not shift the indexes still to be visited; the clear item
        /// is never removed here.
        /// </summary>
        public void DD_Clear()
        {
            int count = _dd_conditionList.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                DD_ConditionItem item = _dd_conditionList[i];
                if (!FFHelper.EqualsString(item.Key, _clearItem.Key))
                {
                    _dd_conditionList.Remove(item);
                }
            }
            DD_SelectedControl_Bind();
        }

        /// <summary>
        /// The clear chip empties every other condition; any other chip removes only itself. The
        /// handler runs after the chips are rebuilt, so it sees the updated list.
        /// </summary>
        private void DD_SelectItemClose(DD_ConditionItem item)
        {
            if (FFHelper.EqualsString(item.Key, _clearItem.Key))
            {
                DD_Clear();
            }
            else
            {
                DD_Delete(item.Key);
            }
            if (DD_ClosedHandler != null)
            {
                DD_ClosedHandler(item);
            }
        }

        /// <summary>
        /// Setting the height is a no-op when the more button is hidden and the height is fixed, so
        /// a += or -= on this property then leaves the size unchanged. Otherwise it resizes this
        /// panel and then moves the linked panel.
        /// </summary>
        private int DD_MainPanel_Height
        {
            get { return this.Height; }
            set
            {
                if (!DD_Button_More_Visible && DD_IsFixedHeight)
                {
                }
                else
                {
                    this.Height = value;
                    DD_LinkagePanel_Change();
                }
            }
        }

        private void DD_MainPanel_Init()
        {
            var borderColor = ColorTranslator.FromHtml("#ccc");
            this.BackColor = Color.White;
            this.Paint += (sender, e) =>
            {
                ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, borderColor, ButtonBorderStyle.Solid);
            };
            // Repaints on resize so the border drawn from ClientRectangle follows the new size.
            this.SizeChanged += (sender, e) =>
            {
                Refresh();
                Focus();
            };
        }
        private void DD_MainPanel_Layout()
        {
            DD_ButtonMore_Layout();
            DD_SelectedPanel_Layout();
            DD_SelectedPanelLabel_Layout();
            Focus();
        }
        /// <summary>
        /// Acts only when the more button is shown. It sets the expanded or collapsed height and
        /// adds the strip height when the strip is visible; for example, collapsed 35 plus a
        /// 30-pixel strip gives 65.
        /// </summary>
        private void DD_Condition_Change()
        {
            if (DD_Button_More_Visible)
            {
                if (DD_ButtonMore_switch)
                {
                    DD_MainPanel_Height = _dd_Condition_Maximize_Height;
                    if (_dd_panel_selected.Visible)
                    {
                        DD_MainPanel_Height += _dd_panel_selected.Height;
                    }
                }
                else
                {
                    DD_MainPanel_Height = DD_Condition_Minimize_Height;
                    if (_dd_panel_selected.Visible)
                    {
                        DD_MainPanel_Height += _dd_panel_selected.Height;
                    }
                }
            }
            else
            {
            }
        }
        private void DD_ButtonMore_Init()
        {
            _dd_button_more = new Button();
            _dd_button_more.Tag = "1";
            _dd_button_more.Text = "+ 更多";
            _dd_button_more.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // The switch is flipped first, so the height applied next follows the new state.
            _dd_button_more.Click += (sender, e) =>
            {
                DD_ButtonMore_Change();
                DD_Condition_Change();
            };
            this.Controls.Add(_dd_button_more);
        }
        private void DD_ButtonMore_Layout()
        {
            _dd_button_more.Height = 22;
            _dd_button_more.Width = 55;
            Evsaria.House.Erp.Common.ErpWinFormStyle.SetButtonStyle12(_dd_button_more, 40);
            // Placed 5 pixels from the right edge and 3 from the top; the right anchor keeps it
            // there when the width changes.
            _dd_button_more.Location = new Point(this.Width - _dd_button_more.Width - 5, 3);
        }
        private void DD_ButtonMore_Change()
        {
            if (DD_ButtonMore_switch)
            {
                DD_ButtonMore_switch = false;
                _dd_button_more.Text = "+ 更多";
            }
            else
            {
                DD_ButtonMore_switch = true;
                _dd_button_more.Text = "- 收起";
            }
        }
        private void DD_SelectedPanel_Init()
        {
            _dd_panel_selected = new Panel();
            _dd_panel_selected.Name = "panel_condition_selected";
            // Anchored to the bottom, so the strip follows the panel's bottom edge when the height
            // changes.
            _dd_panel_selected.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(_dd_panel_selected);
            _dd_panel_selected.BackColor = ColorTranslator.FromHtml("#F7F7F7");
        }
        private bool DD_SelectedPanel_Visible
        {
            get { return _dd_SelectedPanel_Visible; }
            set
            {
                _dd_SelectedPanel_Visible = value;
                _dd_panel_selected.Visible = value;
            }
        }
        /// <summary>
        /// Starts true even though no chips exist, so the first rebuild with only the clear item
        /// hides the strip and subtracts its height from the panel.
        /// </summary>
        private bool _dd_SelectedPanel_Visible = true;

        private void DD_SelectedPanel_Layout()
        {
            int MarginSpace = 2;
            _dd_panel_selected.Height = 30;
            _dd_panel_selected.Width = this.Width - MarginSpace * 2;
            // Sits 1 pixel above the bottom edge; for example, a height of 65 and a strip of 30
            // place it at Y=34.
            _dd_panel_selected.Location = new Point(MarginSpace, DD_MainPanel_Height - _dd_panel_selected.Height - 1);
        }
        /// <summary>
        /// Shows the strip only while a real condition exists besides the clear item, growing or
        /// shrinking the panel by the strip height. The visibility check keeps the height from
        /// being added or subtracted twice.
        /// </summary>
        private void DD_SelectedPanel_Change()
        {
            if (_dd_conditionList.Count > 1)
            {
                if (!DD_SelectedPanel_Visible)
                {
                    DD_SelectedPanel_Visible = true;
                    DD_MainPanel_Height += _dd_panel_selected.Height;
                }
            }
            else
            {
                if (DD_SelectedPanel_Visible)
                {
                    DD_SelectedPanel_Visible = false;
                    DD_MainPanel_Height -= _dd_panel_selected.Height;
                }
            }
        }
        private void DD_SelectedPanelLabel_Init()
        {
            _dd_panel_selected_label = new Label();
            _dd_panel_selected_label.Text = "已选条件:";
            _dd_panel_selected.Controls.Add(_dd_panel_selected_label);
        }
        private void DD_SelectedPanelLabel_Layout()
        {
            _dd_panel_selected_label.Height = 15;
            _dd_panel_selected_label.Width = 60;
            // Centres the caption vertically in the strip using its preferred height.
            _dd_panel_selected_label.Location = new Point(15, _dd_panel_selected.Height / 2 - _dd_panel_selected_label.PreferredHeight / 2);
        }

        // Linkage
        private void DD_LinkagePanel_Change()
        {
            // Without a linked panel there is nothing to follow this panel's height.
            if (_dd_linkagePanel == null) return;

            int x = _dd_linkagePanel.Location.X;
            int y = this.Location.Y + DD_MainPanel_Height + _dd_linkagePanel_Space;

            // Moving the linked panel down by some amount shrinks it by the same amount, so its
            // bottom edge stays put. For example, a last Y of 120 and a new Y of 150 give -30, so
            // a height of 400 becomes 370.
            int differHeight = _dd_linkagePanel_lastLocation.Y - y;

            _dd_linkagePanel.Location = new Point(x, y);
            _dd_linkagePanel.Height = _dd_linkagePanel.Height + differHeight;

            _dd_linkagePanel_lastLocation = _dd_linkagePanel.Location;
        }

        /// <summary>
        /// Rebuilds the strip: it removes every child except the caption label, sorts the list by
        /// Index, lays the chips out left to right, and then updates strip visibility and panel
        /// height.
        /// </summary>
        private void DD_SelectedControl_Bind()
        {
            int count = _dd_panel_selected.Controls.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                Control item = _dd_panel_selected.Controls[i];
                // The caption is recognised by its Text; walking backwards keeps indexes valid
                // while children are removed.
                if (!FFHelper.EqualsString(item.Text, _dd_panel_selected_label.Text))
                {
                    _dd_panel_selected.Controls.Remove(item);
                    // Disposed after the current event: a chip's close link may be the control
                    // whose click started this rebuild.
                    if (IsHandleCreated)
                    {
                        BeginInvoke(new MethodInvoker(item.Dispose));
                    }
                    else
                    {
                        // With no window handle, BeginInvoke cannot post the call, so the control
                        // is disposed at once.
                        item.Dispose();
                    }
                }
            }

            // sort
            _dd_conditionList.Sort((item1,itme2) => item1.Index - itme2.Index);

            // Chips are drawn only when a real condition exists; the first one starts 10 pixels
            // after the caption's preferred width.
            if (_dd_conditionList.Count > 1)
            {
                int next_X = _dd_panel_selected_label.Location.X + _dd_panel_selected_label.PreferredWidth + 10;
                foreach (DD_ConditionItem item in _dd_conditionList)
                {
                    // Each call returns the x for the next chip: the previous chip's right edge
                    // plus 10.
                    next_X = DD_SelectedControl_Addpend(next_X, item);
                }
            }
            DD_SelectedPanel_Change();
        }
        private int DD_SelectedControl_Addpend(int x, DD_ConditionItem item)
        {
            Panel panel = null;
            // The clear item gets a chip whose whole text is the link; every other item gets its
            // text plus a separate "x" close link.
            if (FFHelper.EqualsString(item.Key, _clearItem.Key))
            {
                panel = DD_CreateSelectedItemClearControl(x, item);
            }
            else
            {
                panel = DD_CreateSelectedItemControl(x, item);
            }
            _dd_panel_selected.Controls.Add(panel);
            int next_X = panel.Location.X + panel.Width + 10;
            return next_X;
        }
        /// <summary>
        /// A condition chip is a 20-pixel-high bordered panel, centred in the strip, holding a grey
        /// label and an orange "x" close link, with its width fitted to both.
        /// </summary>
        private Panel DD_CreateSelectedItemControl(int x, DD_ConditionItem item)
        {
            // A measuring label that is never added to a control; it only supplies an auto-size
            // width for the fixed-size label shown below.
            Label lbl_default = new Label();
            lbl_default.AutoSize = true;
            lbl_default.Text = item.Text;

            Panel panel = new Panel();
            panel.Height = 20;
            panel.Location = new Point(x, _dd_panel_selected.Height / 2 - panel.Height / 2);

            Label lbl = new Label();
            lbl.ForeColor = ColorTranslator.FromHtml("#707070");
            lbl.AutoSize = false;
            lbl.Text = item.Text;
            lbl.Width = lbl_default.PreferredWidth;
            lbl.Height = 15;
            lbl.Location = new Point(4, panel.Height / 2 - lbl.Height / 2);
            panel.Controls.Add(lbl);

            LinkLabel ll = new LinkLabel();
            ll.AutoSize = false;
            ll.Text = "x";
            ll.LinkColor = ColorTranslator.FromHtml("#FD900F");
            ll.Font = _dd_closeFont;
            ll.LinkBehavior = LinkBehavior.NeverUnderline;
            ll.Width = ll.PreferredWidth;
            ll.Height = 16;
            // The close link is placed 1 pixel after the label's preferred width.
            ll.Location = new Point(lbl.Location.X + lbl.PreferredWidth + 1, panel.Height / 2 - ll.Height / 2);
            ll.Click += (sender, e) =>
            {
                DD_SelectItemClose(item);
            };
            panel.Controls.Add(ll);

            // The chip width ends 2 pixels past the close link.
            panel.Width = ll.Location.X + ll.PreferredWidth + 2;

            UISytle.SetSelectedPanelSelectedItemPanelStyle(panel);

            return panel;
        }
        /// <summary>
        /// Like a condition chip, but the chip's text itself is the clickable link, and clicking it
        /// clears the other conditions.
        /// </summary>
        private Panel DD_CreateSelectedItemClearControl(int x, DD_ConditionItem item)
        {
            Label lbl_default = new Label();
            lbl_default.AutoSize = true;
            lbl_default.Text = item.Text;

            Panel panel = new Panel();
            panel.Height = 20;
            panel.Location = new Point(x, _dd_panel_selected.Height / 2 - panel.Height / 2);


            LinkLabel ll = new LinkLabel();
            ll.LinkColor = ColorTranslator.FromHtml("#FD900F");
            ll.LinkBehavior = LinkBehavior.NeverUnderline;
            ll.AutoSize = false;
            ll.Text = item.Text;
            ll.Width = lbl_default.PreferredWidth;
            ll.Height = 15;
            ll.Location = new Point(4, panel.Height / 2 - ll.Height / 2);
            ll.Click += (sender, e) =>
            {
                DD_SelectItemClose(item);
            };
            panel.Controls.Add(ll);

            panel.Width = ll.Location.X + ll.PreferredWidth + 2;

            UISytle.SetSelectedPanelSelectedItemPanelStyle(panel);

            return panel;
        }

        /// <summary>
        /// Runs the child layout when the control is laid out in its container, using the size it
        /// has at that point.
        /// </summary>
        protected override void InitLayout()
        {
            base.InitLayout();

            DD_MainPanel_Layout();
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                _dd_closeFont.Dispose();
            }
        }
        private class UISytle
        {
            /// <summary>
            /// Fills the chip white and, on every paint, draws a 1-pixel border in the same orange
            /// on all four sides.
            /// </summary>
            public static void SetSelectedPanelSelectedItemPanelStyle(Panel panel)
            {
                panel.BackColor = Color.White;
                Color left = ColorTranslator.FromHtml("#FD900F");
                Color top = ColorTranslator.FromHtml("#FD900F");
                Color right = ColorTranslator.FromHtml("#FD900F");
                Color bottom = ColorTranslator.FromHtml("#FD900F");
                panel.Paint += (sender, e) =>
                {
                    ControlPaint.DrawBorder(e.Graphics, panel.ClientRectangle, left, 1, ButtonBorderStyle.Solid, top, 1, ButtonBorderStyle.Solid, right, 1, ButtonBorderStyle.Solid, bottom, 1, ButtonBorderStyle.Solid);
                };

            }

        }
    }
}
