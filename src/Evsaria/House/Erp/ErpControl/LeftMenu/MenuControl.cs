/*
 * Builds a two-level left navigation menu inside a host Panel. Create adds a first-level strip and
 * a second-level column side by side, and Bind lays out the first-level items, wires every item's
 * click handler and narrows the host to the strip. Clicking an unselected first-level item that
 * has children selects it, rebuilds the column from its children and widens the host. The "<<"
 * label collapses or reopens that column. Each width change is reported through OnSizeChange and
 * copied onto Panel_Linkage, so handlers and Panel_Linkage should be set between Create and Bind.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Evsaria.House.Erp.ErpControl.LeftMenu
{
    /// <summary>
    /// 菜单点击事件
    /// </summary>
    public delegate void MenuG1Click(MenuG1Control g1, MenuControlEventArgs args);

    /// <summary>
    /// Raised after a second-level item has been marked selected.
    /// </summary>
    public delegate void MenuG2Click(MenuG2Control g2, MenuControlEventArgs args);

    /// <summary>
    /// Receives the host panel's top-right corner in its container's coordinates.
    /// </summary>
    public delegate void SizeChange(Point point);

    public class MenuControl
    {
        /// <summary>
        /// 一级菜单列表
        /// </summary>
        public List<MenuG1Control> G1List = null;
        /// <summary>
        /// 外调容器
        /// </summary>
        public Panel Parent = null;
        /// <summary>
        /// 一级菜单容器
        /// </summary>
        public Panel Panel_G1 = null;
        /// <summary>
        /// 二级菜单容器
        /// </summary>
        public Panel Panel_G2 = null;
        /// <summary>
        /// 连动面板
        /// </summary>
        public Panel Panel_Linkage = null;

        /// <summary>
        /// The first-level width sets the strip width and the second-level width sets the column
        /// width; the heights set the vertical step between items.
        /// </summary>
        public static int _MenuG1_ItemWidth = 56;
        public static int _MenuG1_ItemHeight = 40;
        public static int _MenuG2_ItemWidth = 130;
        public static int _MenuG2_ItemHeight = 40;

        public static Color _Color_G1_BackColor = System.Drawing.Color.FromArgb(49, 52, 61);
        public static Color _Color_G1_Menu_ForeColor = Color.White;
        public static Color _Color_G1_Menu_SelectedForeColor = ColorTranslator.FromHtml("#07C160");
        public static Color _Color_G1_Menu_BackColor = System.Drawing.Color.Transparent;
        public static Color _Color_G1_Menu_SelectedBackColor = System.Drawing.Color.Transparent;
        public static Color _Color_G2_BackColor = System.Drawing.ColorTranslator.FromHtml("#ECEAE8");
        public static Color _Color_G2_Menu_ForeColor = Color.Black;
        public static Color _Color_G2_Menu_SelectedForeColor = Color.Green;
        public static Color _Color_G2_Menu_BackColor = System.Drawing.Color.Transparent;
        public static Color _Color_G2_MenuSelected = System.Drawing.ColorTranslator.FromHtml("#F5F5F5");

        /// <summary>
        /// With the defaults, 56 + 130 = 186 pixels, the host width while both levels are showing.
        /// </summary>
        public static int _MainPanelWidth { get { return _MenuG1_ItemWidth + _MenuG2_ItemWidth; } }

        /// <summary>
        /// Y positions recorded by BindG2 for "separate" entries; the Panel_G2 paint handler draws
        /// one line at each.
        /// </summary>
        public List<Point> G2CurrentSeparateStartPointList = new List<Point>();


        #region 事件
        /// <summary>
        /// Called after the menu's own handling of a click, with the same event args.
        /// </summary>
        public MenuG1Click OnMenuG1Click = null;
        public MenuG2Click OnMenuG2Click = null;
        public SizeChange OnSizeChange = null;
        #endregion
        #region 实例化
        /// <summary>
        /// The host's height is read once here for both panels; the Top|Bottom anchors keep them
        /// full height afterwards. The host is left at full width and the items are only stored, so
        /// Bind must follow.
        /// </summary>
        public static MenuControl Create(Panel parent, List<MenuG1Control> g1List)
        {
            MenuControl menuControl = new MenuControl();
            
            menuControl.Panel_G1 = new Panel();
            menuControl.Panel_G2 = new Panel();

            menuControl.Parent = parent;
            menuControl.Parent.BackColor = _Color_G1_BackColor;
            menuControl.Parent.Controls.Add(menuControl.Panel_G1);
            menuControl.Parent.Controls.Add(menuControl.Panel_G2);

            menuControl.Panel_G1.Location = new Point(0, 0);
            menuControl.Panel_G1.Width = _MenuG1_ItemWidth;
            menuControl.Panel_G1.Height = menuControl.Parent.Height;
            menuControl.Panel_G1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;

            menuControl.Panel_G2.BackColor = _Color_G2_BackColor;
            menuControl.Panel_G2.Location = new Point(menuControl.Panel_G1.Location.X +
                menuControl.Panel_G1.Width, 0);
            menuControl.Panel_G2.Width = _MenuG2_ItemWidth;
            menuControl.Panel_G2.Height = menuControl.Parent.Height;
            menuControl.Panel_G2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            // Every paint of the second-level panel draws the separator lines again.
            menuControl.Panel_G2.Paint += new PaintEventHandler(
                delegate(object sender, PaintEventArgs e)
                {
                    menuControl.BindG2DrawSeparateList(e.Graphics);
                });

            menuControl.Parent.Width = _MainPanelWidth;

            menuControl.G1List = g1List;
            return menuControl;
        }
        #endregion

        #region 绑定一级、二级菜单
        /// <summary>
        /// Needs each first-level item's G2List already filled, because handlers are only attached
        /// to children that exist now. ShowG1Only fires OnSizeChange, so subscribe beforehand to
        /// receive the initial width.
        /// </summary>
        public void Bind()
        {
            BindG1();
            ShowG1Only();
        }

        public void BindG1()
        {
            // The first item sits 10 px down and each later one item height + 15 below the
            // previous, so with defaults Y = 10, 65, 120.
            Point ps = new Point(0, 10);
            for (int i = 0; i < G1List.Count; i++)
            {
                if (i > 0)
                {
                    ps.Y = ps.Y + _MenuG1_ItemHeight + 15;
                }
                MenuG1Control g1 = G1List[i];
                // Each closure captures that iteration's own g1 or g2temp, so every handler refers
                // to its own item.
                g1.ClickHandler = new EventHandler(delegate(object sender, EventArgs e)
                {
                    MenuG1Click(g1, new MenuControlEventArgs());
                });
                // Children are wired here but are only placed on screen when BindG2 runs for their
                // parent.
                foreach (MenuG2Control g2temp in g1.G2List)
                {
                    g2temp.ClickHandler = new EventHandler(delegate(object sender, EventArgs e)
                    {
                        MenuG2Click(g2temp, new MenuControlEventArgs());
                    });
                }
                g1.Location = ps;
                Panel_G1.Controls.Add(g1.Panel);
            }
        }

        /// <summary>
        /// Matches by Id, so items sharing an Id are all marked selected together.
        /// </summary>
        private void ResetG1Select(MenuG1Control c)
        {
            foreach (MenuG1Control tempG1 in G1List)
            {
                if (tempG1.Id == c.Id) { tempG1.SetSelected(); }
                else { tempG1.SetUnSelected(); }
            }
        }

        /// <summary>
        /// Rebuilds the column from scratch: separator points and all controls, including any
        /// earlier "&lt;&lt;" label, are cleared before the new children are added.
        /// </summary>
        private void BindG2(MenuG1Control menuG1Control)
        {
            G2CurrentSeparateStartPointList.Clear();
            Panel_G2.Controls.Clear();
            Label LbClosedG2 = new Label();
            LbClosedG2.ForeColor = Color.Black;
            LbClosedG2.Text = "<<";
            LbClosedG2.AutoSize = true;
            // Replays a first-level click with IsClickToG2Tab set, so MenuG1Click toggles the
            // column for the item that is already selected.
            LbClosedG2.Click += delegate
            {
                MenuControlEventArgs closeArgs = new MenuControlEventArgs();
                closeArgs.IsClickToG2Tab = true;
                MenuG1Click(menuG1Control, closeArgs);
            };
            Panel_G2.Controls.Add(LbClosedG2);
            // Right-aligned with a 15-pixel margin, 10 px from the top.
            LbClosedG2.Location = new System.Drawing.Point(Panel_G2.Width - LbClosedG2.Width - 15, 10);

            // Entries start at Y 30. An item advances Y by its height plus 10 and a separator by
            // 10 only, so item, separator, item gives 30, a line at 80, then 90.
            Point ps = new Point(0, 30);
            for (int i = 0; i < menuG1Control.G2List.Count; i++)
            {                
                MenuG2Control g2 = menuG1Control.G2List[i];
                // Entries with Id "separate" never become controls; only their position is kept
                // for drawing.
                if (g2.Id == "separate")
                {
                    G2CurrentSeparateStartPointList.Add(ps);                    
                }
                else {
                    g2.SetUnSelected();
                    g2.Location = ps;
                    Panel_G2.Controls.Add(g2.Panel);
                    ps.Y = ps.Y + _MenuG2_ItemHeight;
                }

                ps.Y += 10;
            }

            // Forces a repaint so the separator lines match the new list.
            Panel_G2.Invalidate();
        }

        private void BindG2DrawSeparateList(Graphics graphics)
        {
            // The Pen objects made in the loop are not disposed.
            foreach (Point p in G2CurrentSeparateStartPointList)
            {
                // Each line runs from 10 px inside the left edge to 10 px short of the item width,
                // i.e. X 10 to 120 with defaults, in the strip's background colour.
                graphics.DrawLine(new Pen(_Color_G1_BackColor, 1), new Point(p.X + 10, p.Y),
                    new Point(p.X + _MenuG2_ItemWidth - 10, p.Y));
            }
        }

        /// <summary>
        /// Finds the siblings through the item's G1 back-reference and marks only Id matches as
        /// selected.
        /// </summary>
        private void ResetG2Select(MenuG2Control c)
        {
            foreach (MenuG2Control g in c.G1.G2List)
            {
                if (g.Id == c.Id) { g.SetSelected(); }
                else { g.SetUnSelected(); }
            }
        }

        /// <summary>
        /// For labels, the size measured from the text is used instead of the current size; integer
        /// halves, so a 56-wide parent and a 20-wide label give x = 28 - 10 = 18.
        /// </summary>
        public static void SetCenterLocation(Control pC, Control c)
        {
            int x = 0, y = 0;
            if (c is Label)
            {
                Label lb = c as Label;
                x = pC.Width / 2 - lb.PreferredWidth / 2;
                y = pC.Height / 2 - lb.PreferredHeight / 2;
            }
            else
            {
                x = pC.Width / 2 - c.Width / 2;
                y = pC.Height / 2 - c.Height / 2;
            }

            c.Location = new Point(x, y);
        }
        #endregion

        #region 设置默认选中项
        /// <summary>
        /// A null or empty id returns false without scanning; the first item with a matching Id
        /// wins.
        /// </summary>
        private bool TryGetG1Control(string id, out MenuG1Control g1C)
        {
            g1C = null;
            if (!string.IsNullOrEmpty(id))
            {
                foreach (MenuG1Control tempG1 in G1List)
                {
                    if (tempG1.Id == id)
                    {
                        g1C = tempG1;
                        break;
                    }
                }
            }
            return g1C != null;
        }

        private bool TryGetG2Control(MenuG1Control c, string id, out MenuG2Control g2)
        {
            g2 = null;
            if (!string.IsNullOrEmpty(id))
            {
                foreach (MenuG2Control tempG2 in c.G2List)
                {
                    if (tempG2.Id == id)
                    {
                        g2 = tempG2;
                        break;
                    }
                }
            }
            return g2 != null;
        }

        /// <summary>
        /// Returns true only when both items are found, but g1 stays set when only the second
        /// lookup fails, which MenuClick relies on.
        /// </summary>
        public bool TryGetG2Control(string defSelG1Id, string defSelG2Id, out MenuG1Control g1, out MenuG2Control g2)
        {
            g1 = null; g2 = null;
            if (TryGetG1Control(defSelG1Id, out g1))
            {
                if (TryGetG2Control(g1, defSelG2Id, out g2))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 显示 本框架的容器
        /// <summary>
        /// 只显示一级菜单
        /// </summary>
        private void ShowG1Only()
        {
            // Panel_G2 keeps its place at X 56, so narrowing the host pushes it outside the
            // visible area rather than removing it.
            Parent.Width = Panel_G1.Width;
            SizeChange();
        }

        /// <summary>
        /// 显示一级菜单、二级菜单 和连动面板
        /// </summary>
        private void ShowG1AdnG2()
        {
            Parent.Width = _MainPanelWidth;
            SizeChange();
        }

        private void SizeChange()
        {
            // For a host at X 0 showing both levels this gives (186, host Y).
            Point ps = new Point(Parent.Location.X + Parent.Width, Parent.Location.Y);
            if (OnSizeChange != null)
            {
                OnSizeChange(ps);
            }

            //连动随整个框的width而变化
            if (Panel_Linkage != null)
            {
                Panel_Linkage.Left = ps.X;
                // Panel_Linkage fills the rest of the host's container, so the host must sit
                // inside another control whenever Panel_Linkage is set.
                Panel_Linkage.Width = Parent.Parent.Width - Parent.Width;
            }
        }
        #endregion

        #region 点击菜单
        /// <summary>
        /// Lets code select menu items by Id as if they had been clicked.
        /// </summary>
        public void MenuClick(string defSelG1Id, string defSelG2Id, bool isClickToG2Tab)
        {
            MenuControlEventArgs arg = new MenuControlEventArgs();
            arg.IsClickToG2Tab = isClickToG2Tab;
            MenuClick(defSelG1Id, defSelG2Id, arg);
        }

        public void MenuClick(string defSelG1Id, string defSelG2Id, MenuControlEventArgs eventArgs)
        {
            MenuG1Control g1 = null;
            MenuG2Control g2 = null;
            // The return value is ignored: a found first-level item is still clicked even when the
            // second-level Id matches nothing.
            this.TryGetG2Control(defSelG1Id, defSelG2Id, out g1, out g2);
            if (g1 != null)
            {
                // The first-level click runs first so a newly opened column is bound before its
                // child is selected.
                MenuG1Click(g1, eventArgs);
            }
            if (g2 != null)
            {
                MenuG2Click(g2, eventArgs);
            }
        }

        /// <summary>
        /// 一级菜单被点击
        /// 1.a b如果点击选择 没有二级菜单          c.无             执行
        /// 2.a b如果点击未选中 没有二级菜单        c.不显示二级菜单  执行
        /// 3.a b如果点击选择 有二级菜单            c.无             
        /// 4.a b如果点击未选中 有二级菜单          c.显示二级菜单    执行
        /// </summary>
        private void MenuG1Click(MenuG1Control c, MenuControlEventArgs eventArgs)
        {
            if (c.G2List.Count == 0)
            { 
                
            }
            else
            {
                // Already selected: layout changes only for "<<" clicks; other repeat clicks just
                // reach OnMenuG1Click below.
                if (c.IsSelected)
                {
                    if (eventArgs.IsClickToG2Tab == true)
                    {
                        if (c.IsG2Show)
                        {
                            ShowG1Only();
                            c.IsG2Show = false;
                        }
                        else
                        {
                            ShowG1AdnG2();
                            c.IsG2Show = true;
                        }
                    }
                }
                else
                {
                    // New selection: widen the host, mark only this item, then rebuild the column
                    // from its children.
                    ShowG1AdnG2();
                    ResetG1Select(c);
                    BindG2(c);
                }
            }

            // Fires for every first-level click, including items without children and "<<" clicks.
            if (OnMenuG1Click != null)
            {
                OnMenuG1Click(c, eventArgs);
            }
        }

        private void MenuG2Click(MenuG2Control g2, MenuControlEventArgs eventArgs)
        {
            // Selection is updated before the external handler runs, so it sees the new state.
            ResetG2Select(g2);

            if (OnMenuG2Click != null)
            {
                OnMenuG2Click(g2, eventArgs);
            }
        }
        #endregion
    }
}
