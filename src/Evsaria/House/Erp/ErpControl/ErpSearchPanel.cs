/*
 * Builds a search bar control with two parts: a top panel that holds the caller's filter inputs
 * along with search and expand buttons, and a bottom strip that shows the chosen conditions as
 * removable tags. Callers fill the condition list through DD_BindData, which rebuilds the tags;
 * DD_Layout then resizes the control, places the buttons and moves an optional linked panel below
 * it. After DD_Init, the list keeps an item with the reserved clear key, so the strip appears only
 * when some other condition exists. DD_Init runs once, on Load, and records the designed height
 * and the linked panel's gap, so DD_SetLinkagePanel must be called before the control loads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HouseClient;
using HouseClient.WebInfoExtracter;
using System.ComponentModel;

namespace Evsaria.House.Erp.ErpControl
{
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    public partial class ErpSearchPanel : UserControl
    {
        /// <summary>
        /// Called with no arguments when the search button is clicked; nothing happens if it is
        /// null.
        /// </summary>
        public HouseClient.Action DD_SearchHandler;
        /// <summary>
        /// Called after a tag is closed and the list and tags have already been rebuilt. It
        /// receives the closed item, which is the clear item when the clear link was used.
        /// </summary>
        public Action<DD_ConditionItem> DD_ClosedHandler;

        /// <summary>
        /// Keys are unique because DD_Condition_Add replaces an existing item with the same key.
        /// After DD_Init this list also holds the clear item, so a count above 1 means at least one
        /// real condition.
        /// </summary>
        private List<DD_ConditionItem> _dd_conditionList = new List<DD_ConditionItem>();

        /// <summary>
        /// Position of the linked panel after the last move; DD_LinkagePanel_Change uses it to work
        /// out how far the panel moved.
        /// </summary>
        private Point _dd_linkagePanel_lastLocation;
        private Panel _dd_linkagePanel;
        private Control _dd_searchButDepend;
        /// <summary>
        /// Gap between this control's bottom edge and the linked panel's top, recorded once in
        /// DD_Init. For example, a control at Y=10 with height 113 and a panel at Y=130 gives 7.
        /// </summary>
        private int _dd_linkagePanel_Space = 0;

        private int _dd_Panel_Condition_Minimize_Height = 35;
        /// <summary>
        /// Stays 0 until DD_Init sets it to the designed height minus the strip height, for example
        /// 113 - 30 = 83.
        /// </summary>
        private int _dd_Panel_Condition_Maximize_Height = 0;

        /// <summary>
        /// DefaultValue only affects designer serialization; the field's initial 35 is what the
        /// control actually starts with.
        /// </summary>
        [DefaultValue(35)]
        public int DD_Panel_Condition_Minimize_Height
        {
            get { return this._dd_Panel_Condition_Minimize_Height; }
            set { this._dd_Panel_Condition_Minimize_Height = value; }
        }

        private bool _dd_Button_More_Visible = true;

        [Browsable(true)]
        public bool DD_Button_More_Visible
        {
            get { return _dd_Button_More_Visible; }
            // Besides toggling the button, this changes DD_Layout: while the button is hidden the
            // top panel always takes the maximized height.
            set
            {
                _dd_Button_More_Visible = value;
                this._dd_button_more.Visible = this._dd_Button_More_Visible;
            }
        }

        private bool _dd_Button_Search_Visible = true;

        [Browsable(true)]
        public bool DD_Button_Search_Visible
        {
            get { return _dd_Button_Search_Visible; }
            set
            {
                _dd_Button_Search_Visible = value;
                this._dd_button_search.Visible = this._dd_Button_Search_Visible;
            }
        }

        private bool _dd_IsFixedHeight = false;

        /// <summary>
        /// When true, DD_Layout leaves all heights alone and only repositions the buttons and the
        /// linked panel.
        /// </summary>
        [Browsable(true)]
        public bool DD_IsFixedHeight
        {
            get { return _dd_IsFixedHeight; }
            set { _dd_IsFixedHeight = value; }
        }
        public Button DD_Button_More
        {
            get { return this._dd_button_more; }
        }

        private bool _dd_IsShowClear = true;

        [Browsable(true)]
        public bool DD_IsShowClear
        {
            get { return _dd_IsShowClear; }
            set { _dd_IsShowClear = value; }
        }

        /// <summary>
        /// Guards DD_Init so that the Load event and any explicit call do not add the paint
        /// handlers twice.
        /// </summary>
        private bool isInit = false;

        /// <summary>
        /// True means expanded: the top panel uses the maximized height and the button reads "-
        /// 收起".
        /// </summary>
        private bool DD_ButtonMore_switch = false;

        /// <summary>
        /// Index 999 sorts this item after any condition with a smaller Index. Adding a condition
        /// whose key matches "clear" replaces this item in the list.
        /// </summary>
        private DD_ConditionItem _clearItem = new DD_ConditionItem { Index = 999, Key = "clear", Text = "清除" };

        private bool _dd_Panel_Selected_Visible = true;

        public ErpSearchPanel()
        {
            this.InitializeComponent();
            // Replaces the light green back color set in InitializeComponent.
            BackColor = BackColor = Color.White;
        }

        /// <summary>
        /// The order of these steps matters. The gap and the maximized height must be read from the
        /// designed sizes before any DD_Layout call shrinks the control.
        /// </summary>
        public void DD_Init()
        {
            if (this.isInit)
                return;
            this.isInit = true;

            if (this._dd_linkagePanel != null)
            {
                this._dd_linkagePanel_lastLocation = this._dd_linkagePanel.Location;
                this._dd_linkagePanel_Space = (this._dd_linkagePanel.Location.Y - (this.Location.Y + this.Height));
            }
            // Uses the designer's strip height of 30 because DD_Panel_Selected_Init has not run
            // yet.
            this._dd_Panel_Condition_Maximize_Height = this.Height - this._dd_panel_selected.Height;
            this.DD_Panel_Condition_Init();
            this.DD_ButtonMore_Init();
            this.DD_Panel_Selected_Init();
            this.DD_Panel_SelectedLabel_Init();
            this.DD_MainPanel_Init();

            // Added before any data, so DD_Condition_Clear and DD_BindData keep it from here on.
            this.DD_Condition_Add(this._clearItem);

            var list = null as List<DD_ConditionItem>;

            // When CompanyClientGlobal.RuntimeDevenv is true, one sample tag is bound so that the
            // strip is visible.
            if (CompanyClientGlobal.RuntimeDevenv)
            {
                list = new List<DD_ConditionItem>();
                list.Add(DD_ConditionItem.Create(1, "hello world", "hello world"));
                this.DD_BindData(list);
            }
        }

        /// <summary>
        /// If this is set after DD_Init, the gap and last location keep their zero defaults.
        /// DD_LinkagePanel_Change then moves the panel directly under this control and subtracts
        /// the full new Y from its height.
        /// </summary>
        public void DD_SetLinkagePanel(Panel linkagePanel)
        {
            this._dd_linkagePanel = linkagePanel;
        }

        /// <summary>
        /// Once set, DD_Layout puts the search button 10px to the right of this control and the
        /// more button 10px after that.
        /// </summary>
        public void DD_SetSearchButtonDepend(Control searchButDepend)
        {
            this._dd_searchButDepend = searchButDepend;
        }

        /// <summary>
        /// Keeps only the clear item, then adds each item in order; a later item with a repeated
        /// key replaces the earlier one. A null list throws in the foreach.
        /// </summary>
        public void DD_BindData(List<DD_ConditionItem> list)
        {
            DD_Condition_Clear();
            foreach (var kv in list)
            {
                DD_Condition_Add(kv);
            }
            DD_BindData();
        }

        /// <summary>
        /// Call this after any change to the condition list so that the tags and the sizes match
        /// the list.
        /// </summary>
        public void DD_BindData()
        {
            this.DD_SelectedControl_Bind();
            this.DD_Layout();
        }

        private void DD_Layout()
        {
            // Anchoring only to Top stops the children from stretching or moving on their own when
            // Height changes below; the code sets their sizes explicitly instead. It also means
            // they no longer follow later width changes.
            this._dd_panel_condition.Anchor = AnchorStyles.Top;
            this._dd_panel_selected.Anchor = AnchorStyles.Top;
            this._dd_panel_selected.BringToFront();

            if (this.DD_IsFixedHeight == false)
            {
                //重置高度
                int panelConditionHegith = 0;
                // Worked values: with the button shown and collapsed the height is 35; expanded,
                // or with the button hidden, it is the maximized height, for example 83.
                if (this._dd_Button_More_Visible)
                {
                    if (this.DD_ButtonMore_switch)
                    {
                        panelConditionHegith = this._dd_Panel_Condition_Maximize_Height;
                    }
                    else
                    {
                        panelConditionHegith = this._dd_Panel_Condition_Minimize_Height;
                    }
                }
                else
                {
                    panelConditionHegith = this._dd_Panel_Condition_Maximize_Height;
                }

                //set _dd_panel_selected
                int panelSelectedHegith = 0;
                // A count of 1 means only the clear item is present, so the strip is hidden and
                // takes no height.
                if (this._dd_conditionList.Count > 1)
                {
                    this._dd_panel_selected.Visible = true;
                    panelSelectedHegith = this._dd_panel_selected.Height;
                }
                else
                {
                    this._dd_panel_selected.Visible = false;
                    panelSelectedHegith = 0;
                }

                // For example, collapsed with one condition gives 35 + 30 = 65; with no condition
                // it gives 35.
                int controlHegith = panelConditionHegith + panelSelectedHegith;
                this.Height = controlHegith;

                // The 2px difference leaves room for the 1px outer border. For example, 35 gives a
                // panel height of 33.
                this._dd_panel_condition.Height = panelConditionHegith - 2;
                // Uses the top panel's X as its top edge, which works because
                // DD_Panel_Condition_Init places that panel at (1,1). For example, 1 + 33 puts the
                // strip at Y=34.
                this._dd_panel_selected.Location = new Point(this._dd_panel_selected.Location.X, this._dd_panel_condition.Location.X + this._dd_panel_condition.Height);

                this.Focus();
            }

            if (this._dd_searchButDepend != null)
            {
                // A TextBox is matched 2px above its top and any other control 1px above. For
                // example, a TextBox at (100,5) with width 150 puts search at (260,3) and more at
                // (310,3).
                int buty = this._dd_searchButDepend.Location.Y - 1;
                if (this._dd_searchButDepend is TextBox)
                {
                    buty = this._dd_searchButDepend.Location.Y - 2;
                }
                else if (this._dd_searchButDepend is Button)
                {
                }
                this._dd_button_search.Location = new Point(this._dd_searchButDepend.Location.X + this._dd_searchButDepend.Width + 10, buty);
                this._dd_button_more.Location = new Point(this._dd_button_search.Location.X + this._dd_button_search.Width + 10, buty);
            }

            // Runs even with a fixed height, so the linked panel always follows this control's
            // current bottom edge.
            this.DD_LinkagePanel_Change();
        }

        private void DD_MainPanel_Init()
        {
            var borderColor = ColorTranslator.FromHtml("#ccc");
            // Draws a 1px #ccc border around the whole control; the SizeChanged refresh repaints
            // it at the new size.
            this.Paint += (sender, e) =>
            {
                ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, borderColor, ButtonBorderStyle.Solid);
            };
            this.SizeChanged += (o, e) =>
            {
                this.Refresh();
                this.Focus();
            };
        }

        private void _dd_button_search_Click(object sender, EventArgs e)
        {
            if (DD_SearchHandler == null)
                return;
            DD_SearchHandler();
        }

        private void DD_ButtonMore_Init()
        {
            this._dd_button_more.Text = "+ 更多";
        }

        /// <summary>
        /// Flips between expanded and collapsed; the caller must run DD_Layout afterwards for the
        /// height to change.
        /// </summary>
        private void DD_ButtonMore_Change()
        {
            if (this.DD_ButtonMore_switch)
            {//展开
                this.DD_ButtonMore_switch = false;
                this._dd_button_more.Text = "+ 更多";
            }
            else
            {//缩放
                this.DD_ButtonMore_switch = true;
                this._dd_button_more.Text = "- 收起";
            }
        }

        private void _dd_button_more_Click(object sender, EventArgs e)
        {
            this.DD_ButtonMore_Change();
            this.DD_Layout();
        }

        private void DD_Panel_Condition_Init()
        {
            // The 1px inset on each side keeps the outer border painted in DD_MainPanel_Init
            // visible.
            this._dd_panel_condition.Location = new Point(1, 1);
            this._dd_panel_condition.Width = this.Width - 2;
            this._dd_panel_condition.Height = this.Height - this._dd_panel_selected.Height;
            this._dd_panel_condition.BackColor = ColorTranslator.FromHtml("#F5F5F5");
        }

        /// <summary>
        /// A replaced item loses its old position in the list, but the sort in
        /// DD_SelectedControl_Bind orders tags by Index regardless.
        /// </summary>
        private void DD_Condition_Add(DD_ConditionItem item)
        {
            DD_ConditionItem result = null;
            if (DD_Condition_TryGet(item.Key, out result))
            {
                this._dd_conditionList.Remove(result);
            }
            this._dd_conditionList.Add(item);
        }

        private void DD_Condition_Delete(string key)
        {
            DD_ConditionItem result = null;
            if (DD_Condition_TryGet(key, out result))
            {
                this._dd_conditionList.Remove(result);
            }
        }

        /// <summary>
        /// Scans the whole list and keeps the last match; r is null and the result is false when no
        /// key matches.
        /// </summary>
        private bool DD_Condition_TryGet(string key, out DD_ConditionItem r)
        {
            r = null;
            foreach (var m in this._dd_conditionList)
            {
                if (FFHelper.EqualsString(key, m.Key))
                {
                    r = m;
                }
            }
            return r != null;
        }

        /// <summary>
        /// Walks backwards so that removing an item does not skip the one after it; only the clear
        /// item survives.
        /// </summary>
        private void DD_Condition_Clear()
        {
            var count = this._dd_conditionList.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                DD_ConditionItem item = this._dd_conditionList[i];
                if (FFHelper.EqualsString(item.Key, this._clearItem.Key) == false)
                {
                    this._dd_conditionList.Remove(item);
                }
            }
        }

        /// <summary>
        /// 是否显示_dd_panel_selected
        /// </summary>
        private bool DD_Panel_Selected_Visible
        {
            get { return this._dd_Panel_Selected_Visible; }
            set
            {
                this._dd_Panel_Selected_Visible = value;
                this._dd_panel_selected.Visible = value;
            }
        }

        private void DD_Panel_Selected_Init()
        {
            int piancha = 1;
            // The strip is inset 1px on the left, right and bottom so the outer border still
            // shows.
            this._dd_panel_selected.Width = this.Width - piancha * 2;
            this._dd_panel_selected.Height = 30;
            this._dd_panel_selected.Location = new Point(piancha, this.Height - this._dd_panel_selected.Height - 1);
            this._dd_panel_selected.BackColor = ColorTranslator.FromHtml("#F0EFEF");
        }

        private void DD_Panel_SelectedLabel_Init()
        {
            this._dd_panel_selected_label.Height = 15;
            this._dd_panel_selected_label.Width = 60;
            // Centers the label vertically, for example 30/2 - PreferredHeight/2.
            this._dd_panel_selected_label.Location = new Point(15, this._dd_panel_selected.Height / 2 - this._dd_panel_selected_label.PreferredHeight / 2);
        }

        private void DD_Selected_Remove(DD_ConditionItem item)
        {
            DD_Condition_Delete(item.Key);
            DD_BindData();
        }

        private void DD_Selected_Clear()
        {
            DD_Condition_Clear();
            DD_BindData();
        }

        /// <summary>
        /// The clear key removes every other condition, and any other key removes only that item.
        /// Both paths rebuild before DD_ClosedHandler runs.
        /// </summary>
        private void DD_SelectItemClose(DD_ConditionItem item)
        {
            if (FFHelper.EqualsString(item.Key, this._clearItem.Key))
            {
                this.DD_Selected_Clear();
            }
            else
            {
                this.DD_Selected_Remove(item);
            }
            if (this.DD_ClosedHandler != null)
            {
                this.DD_ClosedHandler(item);
            }
        }

        private void DD_SelectedControl_Bind()
        {
            // Removes every child except the one whose Text matches the "已选条件:" label; tag panels
            // have empty Text, so all of them go.
            var count = this._dd_panel_selected.Controls.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                Control control = this._dd_panel_selected.Controls[i];
                if (FFHelper.EqualsString(control.Text, this._dd_panel_selected_label.Text) == false)
                {
                    this._dd_panel_selected.Controls.Remove(control);
                    // Disposed after the current event: a tag's close link may be the control
                    // whose click started this rebuild.
                    if (this.IsHandleCreated)
                    {
                        this.BeginInvoke(new MethodInvoker(control.Dispose));
                    }
                    else
                    {
                        control.Dispose();
                    }
                }
            }

            // Ascending Index order places tags left to right, with the clear item last whenever
            // real items have an Index below 999.
            this._dd_conditionList.Sort((item1, itme2) =>
            {
                return item1.Index - itme2.Index;
            });

            if (this._dd_conditionList.Count > 1)
            {
                // Tags start 10px past the label text, for example 15 + 59 + 10 = 84.
                int prex = this._dd_panel_selected_label.Location.X + this._dd_panel_selected_label.PreferredWidth + 10;
                foreach (var item in this._dd_conditionList)
                {
                    // A hidden clear tag is skipped without moving x forward.
                    if (item.Key == this._clearItem.Key && this._dd_IsShowClear == false)
                    { }
                    else
                        prex = this.DD_SelectedControl_Addpend(prex, item);
                }
            }
        }

        /// <summary>
        /// Adds one tag at x and returns where the next tag starts: its right edge plus 10px.
        /// </summary>
        private int DD_SelectedControl_Addpend(int x, DD_ConditionItem item)
        {
            var control = null as Panel;
            if (FFHelper.EqualsString(item.Key, this._clearItem.Key))
            {
                control = this.DD_CreateSelectedItemClearControl(x, item);
            }
            else
            {
                control = this.DD_CreateSelectedItemControl(x, item);
            }
            this._dd_panel_selected.Controls.Add(control);
            int prex = control.Location.X + control.Width + 10;
            return prex;
        }

        /// <summary>
        /// An auto-sized label that is never shown measures the text width, and a fixed-size label
        /// then displays it. The 20px panel is centered in the 30px strip at Y=5.
        /// </summary>
        private Panel DD_CreateSelectedItemControl(int x, DD_ConditionItem item)
        {
            var labelText = new Label();
            labelText.AutoSize = true;
            labelText.Text = item.Text;

            var panel = new Panel();
            panel.Height = 20;
            panel.Location = new Point(x, this._dd_panel_selected.Height / 2 - panel.Height / 2);

            //begin label text
            var labelItem = new Label();
            labelItem.ForeColor = ColorTranslator.FromHtml("#707070");
            labelItem.AutoSize = false;
            labelItem.Text = item.Text;
            labelItem.Width = labelText.PreferredWidth;
            labelItem.Height = 15;
            labelItem.Location = new Point(4, panel.Height / 2 - labelItem.Height / 2);
            panel.Controls.Add(labelItem);
            //end
            int prex = labelItem.Location.X + labelItem.PreferredWidth + 1;
            if (item.IsShowClose)
            {
                //begin link label close
                var labelClose = new LinkLabel();
                labelClose.AutoSize = false;
                labelClose.Text = "x";
                labelClose.LinkColor = ColorTranslator.FromHtml("#FD900F");
                labelClose.Font = new Font("arial", 9);
                // This font was created for this link, so it is released together with the link.
                labelClose.Disposed += (sender, e) => labelClose.Font.Dispose();
                labelClose.LinkBehavior = LinkBehavior.NeverUnderline;
                labelClose.Width = labelClose.PreferredWidth;
                labelClose.Height = 16;
                labelClose.Location = new Point(prex, panel.Height / 2 - labelClose.Height / 2);
                // The lambda captures this item, so closing removes exactly the condition this tag
                // was built for.
                labelClose.Click += (sender, e) =>
                {
                    this.DD_SelectItemClose(item);
                };
                panel.Controls.Add(labelClose);
                //end
                panel.Width = prex + labelClose.PreferredWidth + 2;
            }
            else
            {
                panel.Width = prex + 2;
            }

            UISytle.SetSelectedPanelSelectedItemPanelStyle(panel);
            return panel;
        }

        /// <summary>
        /// Unlike normal tags, the whole text is the clickable link and there is no separate close
        /// mark.
        /// </summary>
        private Panel DD_CreateSelectedItemClearControl(int x, DD_ConditionItem item)
        {
            var labelText = new Label();
            labelText.AutoSize = true;
            labelText.Text = item.Text;

            var panel = new Panel();
            panel.Height = 20;
            panel.Location = new Point(x, this._dd_panel_selected.Height / 2 - panel.Height / 2);

            //begin label text
            var lableClear = new LinkLabel();
            lableClear.LinkColor = ColorTranslator.FromHtml("#FD900F");
            lableClear.LinkBehavior = LinkBehavior.NeverUnderline;
            lableClear.AutoSize = false;
            lableClear.Text = item.Text;
            lableClear.Width = labelText.PreferredWidth;
            lableClear.Height = 15;
            lableClear.Location = new Point(4, panel.Height / 2 - lableClear.Height / 2);
            lableClear.Click += (sender, e) =>
            {
                this.DD_SelectItemClose(item);
            };
            panel.Controls.Add(lableClear);
            //end
            panel.Width = lableClear.Location.X + lableClear.PreferredWidth + 2;

            UISytle.SetSelectedPanelSelectedItemPanelStyle(panel);
            return panel;
        }

        /// <summary>
        /// Keeps the bottom edge of the linked panel fixed: it moves to sit the recorded gap below
        /// this control and grows by however far it moved up. For example, a last Y of 130, a
        /// control at Y=10 shrinking to 65 and a gap of 7 give y=82, so the height grows by 48.
        /// </summary>
        private void DD_LinkagePanel_Change()
        {
            if (this._dd_linkagePanel == null)
                return;

            int x = this._dd_linkagePanel.Location.X;
            int y = this.Location.Y + this.Height + this._dd_linkagePanel_Space;
            int cha = this._dd_linkagePanel_lastLocation.Y - y;

            this._dd_linkagePanel.Location = new Point(x, y);
            this._dd_linkagePanel.Height = this._dd_linkagePanel.Height + cha;
            this._dd_linkagePanel_lastLocation = this._dd_linkagePanel.Location;
        }

        /// <summary>
        /// Any child other than the two built-in panels is brought to the front so it is not hidden
        /// behind them.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            var defaultControlNames = new List<string>() { "_dd_panel_selected", "_dd_panel_condition" };
            if (defaultControlNames.Contains(e.Control.Name) == false)
            {
                e.Control.BringToFront();
            }
            base.OnControlAdded(e);
        }

        
        /// <summary>
        /// Index sets the tag order, Key identifies the item for replace and delete, and Text is
        /// shown on the tag. IsShowClose decides whether the tag gets an "x" link.
        /// </summary>
        public class DD_ConditionItem
        {
            public int Index;
            public string Key;
            public string Text;
            public Panel Control;
            public static DD_ConditionItem Create(int index, string key, string text)
            {
                return DD_ConditionItem.Create(index, key, text, true);
            }
            public static DD_ConditionItem Create(int index, string key, string text, bool isShowClose)
            {
                return new DD_ConditionItem() { Index = index, Key = key, Text = text, IsShowClose = isShowClose };
            }
            public bool IsShowClose = true;
        }

        class UISytle
        {
            /// <summary>
            /// Gives a tag a white background and a 1px #FD900F border on all four sides, drawn on
            /// every paint.
            /// </summary>
            public static void SetSelectedPanelSelectedItemPanelStyle(Panel panel)
            {
                panel.BackColor = Color.White;
                var left = ColorTranslator.FromHtml("#FD900F");
                var top = ColorTranslator.FromHtml("#FD900F");
                var right = ColorTranslator.FromHtml("#FD900F");
                var bottom = ColorTranslator.FromHtml("#FD900F");
                panel.Paint += (sender, e) =>
                {
                    ControlPaint.DrawBorder(e.Graphics, panel.ClientRectangle, left, 1, ButtonBorderStyle.Solid, top, 1, ButtonBorderStyle.Solid, right, 1, ButtonBorderStyle.Solid, bottom, 1, ButtonBorderStyle.Solid);
                };
            }
        }

        /// <summary>
        /// DD_Init runs once, but DD_Layout runs on each Load, so the height is computed even when
        /// no data has been bound.
        /// </summary>
        private void ErpSearchPanel_Load(object sender, EventArgs e)
        {
            this.DD_Init();
            this.DD_Layout();
        }

        private void ErpSearchPanel_Resize(object sender, EventArgs e)
        {
            // The panels are stretched to the new size only when CompanyClientGlobal.RuntimeDevenv
            // is true; otherwise a resize leaves them as they are.
            if (CompanyClientGlobal.RuntimeDevenv)
            {
                this.DD_Panel_Condition_Init();
                this.DD_Panel_Selected_Init();
            }
        }
    }
}
