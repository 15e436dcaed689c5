/*
 * Base list form with a button column on the right and, on the left, a title bar, a search panel,
 * a data area holding a grid host and a pager, and an optional bottom panel. PanelLayout
 * recomputes all of these from panel_main's size on every resize and reads the three visibility
 * flags as it does. Subclasses fill the five button groups before calling Layout_FunctionButton.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using HouseClient;
using Evsaria.House.Erp.Common;
using PridaRel.Entity;
using PridaRel.Entity.User;
using Evsaria.House.Erp.Common.Entity.Customer;
using PridaRel.Common.WinForm;
using PridaRel.Common.WinForm.Controls;
using PridaRel.Client.Common;

namespace PridaRel.Client.Common
{
    public partial class DataListBaseForm : ErpBaseForm
    {
        #region 初始化
        //-----------------------------------
        public bool _panel_left_top_visible = true;
        public bool _panel_left_Search_visible = true;
        public bool _panel_left_bottom_visible = true;

        /// <summary>
        /// The constructor replaces this with five empty groups. Each non-empty group becomes a
        /// block of buttons followed by a separator.
        /// </summary>
        public List<List<Button>> _functionPanel_buttonList = new List<List<Button>>();

        //-----------------------------------

        public DataListBaseForm()
        {
            InitializeComponent();

            panel_main.SizeChanged += delegate { PanelLayout(); };

            // Without this flag, the first layout waits for panel_main's first SizeChanged.
            if (Evsaria.House.Erp.CompanyClientGlobal.RuntimeDevenv)
            {
                PanelLayout();
            }

            _functionPanel_buttonList = new List<List<Button>>();
            _functionPanel_buttonList.Add(new List<Button>());
            _functionPanel_buttonList.Add(new List<Button>());
            _functionPanel_buttonList.Add(new List<Button>());
            _functionPanel_buttonList.Add(new List<Button>());
            _functionPanel_buttonList.Add(new List<Button>());
        }

        #endregion //init

        #region UI几个主要属性

        public Panel MainPanel
        {
            get { return panel_main; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        public TabPage CurrTabPage
        {
            get
            {
                // Climbs three parents from panel_main: the form, its host, then the TabPage. If
                // the form is not hosted this way, the cast or a null Parent throws.
                return (TabPage)(MainPanel.Parent.Parent.Parent);
            }
        }
        public ErpTabPageTag CurrErpTabPageTag
        {
            get
            {
                return (ErpTabPageTag)(CurrTabPage.Tag);
            }
        }

        #endregion


        #region 界面UI方法
        private void PanelLayout()
        {
            panel_main.BackColor = ErpBaseForm.MainBackColor;

            panel_left.BackColor = ErpBaseForm.MainBackColor;

            panel_left_top.BackColor = ErpBaseForm.MainBackColor;
            panel_left_Search.BackColor = ErpBaseForm.MainBackColor;

            panel_left_data.BackColor = ErpBaseForm.MainBackColor;
            panel_left_data_dgv.BackColor = System.Drawing.Color.White;
            panel_left_data_page.BackColor = ErpBaseForm.MainBackColor;
            
            panel_left_bottom.BackColor = System.Drawing.Color.PowderBlue;

            panel_right.BackColor = ErpBaseForm.MainBackColor;
            ErpWinFormStyle.SetPanelStyle12(panel_right);


            panel_left_Search.DD_SetLinkagePanel(panel_left_data);

            // bbk is the gap between the two columns. With panel_main 1168 wide and panel_right
            // 97, panel_left is 1168 - 97 - 10 = 1061 wide.
            int bbk = 10;

            panel_right.Height = panel_main.Height;
            panel_right.Location = new Point(panel_main.Width - panel_right.Width, 0);

            panel_left.Width = panel_main.Width - panel_right.Width - bbk;
            panel_left.Height = panel_main.Height;
            panel_left.Location = new Point(0, 0);

            // pos_y stacks only the visible top panels, so hiding one moves the rest up. With
            // heights 24 and 65 it ends at 89.
            int pos_y = 0;

            if (_panel_left_top_visible)
            {
                panel_left_top.Location = new Point(0, pos_y);
                pos_y = pos_y + panel_left_top.Height;
            }
            panel_left_top.Visible = _panel_left_top_visible;


            if (_panel_left_Search_visible)
            {
                panel_left_Search.Location = new Point(0, pos_y);
                pos_y = pos_y + panel_left_Search.Height;
            }
            panel_left_Search.Visible = _panel_left_Search_visible;




            panel_left_bottom.Width = panel_left.Width;
            // The bottom panel is pinned to panel_left's bottom even when hidden: 719 - 128 = 591.
            panel_left_bottom.Location = new Point(0, panel_left.Height - panel_left_bottom.Height);
            panel_left_bottom.Visible = _panel_left_bottom_visible;

            int data_off_y = 10;
            int data_less_h = 60;

            panel_left_data.Location = new Point(0, pos_y + data_off_y);
            panel_left_data.Width = panel_left.Width;


            // When the bottom panel is shown it leaves a 60-pixel gap, so from y = 99 the data
            // height is 591 - 60 - 99 = 432. When it is hidden, the data area runs to panel_left's
            // bottom.
            if (_panel_left_bottom_visible)
            {
                panel_left_data.Height = panel_left_bottom.Location.Y - data_less_h - panel_left_data.Location.Y;
            }
            else
            {
                panel_left_bottom.Visible = false;
                panel_left_data.Height = panel_left.Height - panel_left_data.Location.Y;
            }

            // The pager strip sits at 432 - 26 = 406, and the grid host takes the 405 pixels above
            // it.
            panel_left_data_page.Location = new Point(0, panel_left_data.Height - panel_left_data_page.Height);

            panel_left_data_dgv.Location = new Point(0, 0);
            panel_left_data_dgv.Width = panel_left_data.Width;
            panel_left_data_dgv.Height = panel_left_data_page.Location.Y - 1;
        }

        /// <summary>
        /// Centres each button of every non-empty group in panel_right and stacks them downward,
        /// with point carrying the last placed control across groups. Each call adds new separator
        /// Labels.
        /// </summary>
        protected void Layout_FunctionButton()
        {
            int space_size_y = 30;
            Point point = new Point(20, 0);
            foreach (List<Button> btnList in _functionPanel_buttonList)
            {
                if (btnList.Count > 0)
                {
                    #region 布局 按钮
                    for (int i = 0; i < btnList.Count; i++)
                    {
                        // Centring uses integer division: panel_right 97 wide and a 75-wide button
                        // give konge 48 and x = 48 - 37 = 11.
                        int konge = panel_right.Width / 2;
                        int x = konge - btnList[i].Width / 2;

                        if (i == 0)
                        {
                            // The very first button goes to y = 10, a group's first button after a
                            // separator goes 20 below it, and later buttons go 35 below the
                            // previous one (10, 45, 80).
                            btnList[i].Location = new Point(x, point.Y == 0 ? 10 : point.Y + 20);
                        }
                        else
                        {
                            btnList[i].Location = new Point(x, point.Y + space_size_y + 5);
                        }
                        btnList[i].Visible = true;
                        point = btnList[i].Location;
                    }
                    #endregion

                    #region 区域隔挡
                    Label lab = new Label();
                    lab.Text = ".........";
                    lab.ForeColor = System.Drawing.SystemColors.ActiveCaption;
                    // The separator sits 28 below the last button: after 80 it is at 108, and the
                    // next group starts at 128.
                    lab.Location = new Point(point.X, point.Y + 28);

                    panel_right.Controls.Add(lab);

                    point = lab.Location;
                    #endregion
                }
            }
        }
        #endregion
    }
}
