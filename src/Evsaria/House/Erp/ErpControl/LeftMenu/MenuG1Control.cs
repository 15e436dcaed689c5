using Evsaria.House.Erp.Resource;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Evsaria.House.Erp.ErpControl.LeftMenu
{
    public class MenuG1Control
    {
        #region 属性


        public string Id;

        public string Text;

        public Label Label
        {
            get { return _label; }
        }


        public Panel Panel
        {
            get { return _panel; }
        }

        /// <summary>
        /// Reads and writes the panel's position, so it needs Create to have run first.
        /// </summary>
        public Point Location
        {
            get { return _panel.Location; }
            set { _panel.Location = value; }
        }

        #endregion

        #region 明细参数

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected = false;
        /// <summary>
        /// 下级菜单是否显示
        /// </summary>
        public bool IsG2Show = false;
        /// <summary>
        /// 每个组下面的子项菜单
        /// </summary>
        public List<MenuG2Control> G2List = new List<MenuG2Control>();

        #endregion

        #region 私有变量

        private Image UnSelectImage, SelectImage;
        private PictureBox _picBox_todo = new PictureBox();
        private Label _label = null;
        private Panel _panel = null;

        /// <summary>
        /// Invoked by Click without a null check, so it must be assigned before the user can click
        /// the entry.
        /// </summary>
        public EventHandler ClickHandler;
        #endregion



        #region 静态生成方法
        /// <summary>
        /// 静态生成方法
        /// </summary>
        /// <param name="id"></param>
        /// <param name="text"></param>
        /// <param name="image"></param>
        /// <returns></returns>
        public static MenuG1Control Create(string id, string text, string image)
        {
            //生成当前对象
            MenuG1Control g1 = new MenuG1Control();
            //初始化值
            g1.Id = id;
            g1.Text = text;
            //建立一个面板
            g1._panel = new Panel();
            // Every group entry shares the width and height from MenuControl.
            g1._panel.Width = MenuControl._MenuG1_ItemWidth;
            g1._panel.Height = MenuControl._MenuG1_ItemHeight;
            // Panel and label both take MouseEnter and Click so the text and the background behave
            // alike; only the panel handles MouseLeave.
            g1._panel.MouseEnter += (sender, e) => { g1.MouseEnter(); };
            g1._panel.MouseLeave += (sender, e) => { g1.MouseLeave(); };
            g1._panel.Click += (sender, e) => { g1.Click(sender, e); };
            //建立一个Label
            g1._label = new Label();
            g1._label.Name = g1.Id;
            g1._label.ForeColor = Color.White;
            g1._label.Text = g1.Text;
            // The label is sized to its text before SetCenterLocation is called.
            g1._label.Width = g1._label.PreferredWidth;
            g1._label.Height = g1._label.PreferredHeight;
            g1._label.MouseEnter += (sender, e) => { g1.MouseEnter(); };
            g1._label.Click += (sender, e) => { g1.Click(sender, e); };
            g1._panel.Controls.Add(g1._label);
            MenuControl.SetCenterLocation(g1._panel, g1._label);
            //如果是显示“今日必办”，则显示提示信息
            if (g1.Id == "Todo")
            {
                g1._picBox_todo = new System.Windows.Forms.PictureBox();
                g1._picBox_todo.Image = ErpResourceManager.GetImage("Images.news.png");
                g1._picBox_todo.Width = g1._picBox_todo.Image.Width;
                g1._picBox_todo.Height = g1._label.Height;
                g1._picBox_todo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                // Right-aligned in the panel, one pixel below the label's top: with a 120-pixel
                // panel and a 16-pixel image, X is 104.
                g1._picBox_todo.Location = new System.Drawing.Point(g1.Panel.Width- g1._picBox_todo.Width, g1._label.Location.Y +1);
                g1._picBox_todo.BringToFront();
                // Hidden until ShowTodo(true) is called.
                g1._picBox_todo.Visible = false;
                g1._panel.Controls.Add(g1._picBox_todo);
            }
            return g1;
        }

        public void Click(object sender, EventArgs e)
        {
            // Passes the original sender, which is the panel or the label, not this object.
            ClickHandler(sender, e);
        }
        private void MouseEnter()
        {
            // Uses the same green as the selected state.
            _label.ForeColor = System.Drawing.ColorTranslator.FromHtml("#07C160");
            _panel.Cursor = Cursors.Hand;
        }
        private void MouseLeave()
        {
            // A selected entry keeps its green text when the mouse leaves.
            if (IsSelected)
                return;
            _label.ForeColor = Color.White;
        }



        #endregion

        #region 更新
        /// <summary>
        /// 设置为选中状态
        /// </summary>
        public void SetSelected()
        {
            IsSelected = true;
            IsG2Show = true;
            _label.ForeColor = System.Drawing.ColorTranslator.FromHtml("#07C160");
            // A new Font is built to change the style; bold text is wider, so the size is
            // recomputed and the label recentered.
            _label.Font = new Font(_label.Font, FontStyle.Bold);
            _label.Width = _label.PreferredWidth;
            _label.Height = _label.PreferredHeight;
            MenuControl.SetCenterLocation(_panel, _label);
        }
        /// <summary>
        /// 设置为未选中状态
        /// </summary>
        public void SetUnSelected()
        {
            IsSelected = false;
            IsG2Show = false;
            _label.ForeColor = Color.White;
            // Back to regular weight, then resized and recentered the same way as in SetSelected.
            _label.Font = new Font(_label.Font, FontStyle.Regular);
            _label.Width = _label.PreferredWidth;
            _label.Height = _label.PreferredHeight;
            MenuControl.SetCenterLocation(_panel, _label);
        }

        public void ShowTodo(bool show)
        {
            if (_picBox_todo == null)
                return;
            else
                _picBox_todo.Visible = show;
        }
        #endregion
    }
}
