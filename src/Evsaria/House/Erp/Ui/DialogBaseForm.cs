/*
 * A borderless dialog base form whose constructor builds the designer controls and then restyles
 * them, paints a frame and lets the title panel drag the window. On its first Load it sizes and
 * places the title, body and bottom panels from the form's current size, shrinking the form when
 * the bottom panel is hidden. The close button closes the form unless CancelBaseCloseEnent is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Evsaria.House.Erp.ErpControl;

namespace Evsaria.House.Erp.Ui
{
    public partial class DialogBaseForm : ErpBaseForm
    {
        #region 属性

        /// <summary>
        /// 是否是编辑
        /// </summary>
        public bool IsUpdate=false;

        /// <summary>
        /// 是否取消界面基类的关闭事件 true 取消 false 不取消
        /// </summary>
        private bool _cancelBaseCloseEnent = false;


        /// <summary>
        /// When true, clicking button_close returns without closing, so the form stays open until
        /// code closes it.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        public bool CancelBaseCloseEnent
        {
            get { return _cancelBaseCloseEnent; }
            set { _cancelBaseCloseEnent = value; }
        }

        public Label Label_Title
        {
            get { return this.label_Title;}
        }
        public Button Button_Save
        {
            get { return this.button_submit;}
        }
        public Button Button_Close
        {
            get { return this.button_close; }
        }


        #endregion
        #region 私有属性

        /// <summary>
        /// Cursor position inside panel_Title, saved on MouseDown and used as the grab offset while
        /// dragging.
        /// </summary>
        private Point _point;

        #endregion
        public DialogBaseForm()
        {
            InitializeComponent();
            // Init runs after InitializeComponent because it restyles and hooks events on the
            // controls created there.
            Init();
        }

        /// <summary>
        /// The layout below runs only on the first call to DialogBaseForm_Load.
        /// </summary>
        private bool _isload=false;
        private void DialogBaseForm_Load(object sender, EventArgs e)
        {
            if (_isload)
            {
                return;
            }
            _isload = true;

            #region 服务器端界面布局
           
           
            // For a 600x420 form with a 30-high bottom panel, this gives width 598 and Y = 420 -
            // 30 - 1 = 389.
            if (panel_bottom.Visible)
            {
                this.panel_bottom.Width = this.Width - 2;
                this.panel_bottom.Location = new System.Drawing.Point(1, this.Height - this.panel_bottom.Height-1);
            }
            else
            {
                // With the bottom panel hidden, the form loses that height, e.g. 420 becomes 390.
                this.Height = this.Height - this.panel_bottom.Height;
            }

            panel_Title.Width = this.Width;

            int offsetsetxy = 6;
            // The body starts 6 pixels in from the left and 6 below the title, e.g. (6, 26 + 6 =
            // 32).
            this.panel_body.Location = new System.Drawing.Point(offsetsetxy, this.panel_Title.Height + offsetsetxy);
            //6的偏移
            this.panel_body.Width = this.Width - 6 * 2;

            if (panel_bottom.Visible)
            {
                // Fills the gap between title and bottom panel less both margins: 389 - 26 - 12 =
                // 351.
                this.panel_body.Height = this.panel_bottom.Location.Y - this.panel_Title.Height - offsetsetxy * 2;
            }
            else
            {
                // Without a bottom panel the body reaches the form's bottom margin: 390 - 26 - 12
                // = 352.
                this.panel_body.Height = this.Height - this.panel_Title.Height - offsetsetxy * 2;
            }
            //默认底部内容垂直居中（ps：一般都是一两个按钮）
            foreach (Control c in this.panel_bottom.Controls)
            {
                // Centres each child vertically: panel height 30 and button height 23 give Y = 15
                // - 11 = 4.
                c.Location  = new Point(c.Location.X, this.panel_bottom.Height / 2 - c.Height / 2);
            }
            #endregion
        }
        
        private void Init()
        {
            panel_Title.Width = this.Width;

            // Removing the system border leaves panel_Title as the only caption bar.
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;

            panel_main.BackColor = MainBackColor;
            panel_main.Paint += (sender, e) =>
            {
                // The frame uses the form's size because panel_main sits at (0,0) and spans the
                // client area.
                var rec = new Rectangle(0, 0, this.Width, this.Height);
                ControlPaint.DrawBorder(e.Graphics, rec, ColorTranslator.FromHtml("#414F6B"), ButtonBorderStyle.Solid);
            };
            label_Title.ForeColor = Color.White;
            panel_Title.BackColor = ColorTranslator.FromHtml("#414F6B");

            //标题栏拖动窗体
            panel_Title.MouseDown += (sender, e) =>
            {
                _point.X = e.X;
                _point.Y = e.Y;
            };
            panel_Title.MouseMove += (sender, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    System.Drawing.Point mouseSet = Control.MousePosition;
                    // Subtracting the grab offset keeps the clicked point under the cursor as the
                    // form moves.
                    mouseSet.Offset(-_point.X, -_point.Y);

                    this.Location = mouseSet;
                }
            };

            this.panel_body.BackColor = Color.White;
            panel_bottom.BackColor = ColorTranslator.FromHtml("#E0E7F4");

        }

        private void button_close_Click(object sender, EventArgs e)
        {
            if (CancelBaseCloseEnent)
            {
                return;
            }
           Close();
        }
    }
}
