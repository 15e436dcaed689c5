/*
 * A flat WinForms button that keeps its own selected state and shows it through border colour and
 * a small filled triangle in its bottom-right corner. Selecting or clearing it sets DD_IsSelected
 * and then restyles it; the selected border takes its colour from the ErpOptionalButtonGroup
 * parent when there is one. A click hands the button to its parent group's DD_GroupSelection
 * before the normal Click event is raised. DD_IsDefault decides the starting state, both in the
 * constructor and whenever it is set again.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;


namespace Evsaria.House.Erp.ErpControl
{
	/// <summary>
	/// 可配置按钮
	/// </summary>
	public class ErpOptionalButton : System.Windows.Forms.Button
	{
        /// <summary>
        /// 是否已经选中
        /// </summary>
        public bool DD_IsSelected = false;

        /// <summary>
        /// 是否默认为选中状态
        /// </summary>
        private bool _dd_IsDefault = false;
        [DefaultValue(false)]
        [Browsable(true)]
        public bool DD_IsDefault
        {
            // Setting this calls DD_Init, so it overwrites the current selection: true selects the
            // button, false clears it, even if a click changed it before.
            get { return _dd_IsDefault; }
            set
            {
                _dd_IsDefault = value;
                DD_Init();
            }
        }

        /// <summary>
        /// 是否只支持单选
        /// </summary>
        private bool _dd_IsMultiple_OnlyItem = false;
        [Browsable(true)]
        public bool DD_IsMultiple_OnlyItem
        {
            get { return _dd_IsMultiple_OnlyItem; }
            set { _dd_IsMultiple_OnlyItem = value; }
        }
        
        /// <summary>
        /// 值
        /// </summary>
        private string _dd_Value = string.Empty;
        [Browsable(true)]
        public string DD_Value
        {
            get { return _dd_Value; }
            set { _dd_Value = value; }
        }


        /// <summary>
        /// The parent is cast directly, so the button is meant to sit inside an
        /// ErpOptionalButtonGroup; with no parent the value is null.
        /// </summary>
        private ErpOptionalButtonGroup DD_Group
        {
            get
            {
                ErpOptionalButtonGroup group = (ErpOptionalButtonGroup)this.Parent;
                return group;
            }
        }

		public ErpOptionalButton()
		{
            // During construction the control has no parent yet, so DD_Group is null and the
            // selected style keeps the current border colour instead of the group's.
            InitializeComponent();
		}

        #region 设置按钮样式

        /// <summary>
        /// 初始化按钮样式
        /// </summary>
        private void InitializeComponent()
        {
            
            //防止按钮闪烁
            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
            ControlStyles.OptimizedDoubleBuffer, true);
            
            this.FlatAppearance.BorderSize = 1;
            this.Height = 27;
            this.Width = 60;
            DD_Init();
        }

        /// <summary>
        /// 初始
        /// </summary>
        private void DD_Init()
        {
            // Sets both the flag and the look, so DD_IsSelected and the drawn style stay in step.
            if (_dd_IsDefault)
            {
                DD_SetSelected();
            }
            else
            {
                DD_SetUnSelected();
            }
        }


        /// <summary>
        /// 设置按钮为选中状态
        /// </summary>
        public void DD_SetSelected()
        {
            
            DD_IsSelected = true;
            DD_SetSelectedStyle();
        }
        private void DD_SetSelectedStyle()
        {
            
            this.BackColor = Color.White;
            // Inside a group the border takes the group's colour, and OnPaint reuses that same
            // colour for the corner triangle.
            this.FlatAppearance.BorderColor = DD_Group == null ? this.FlatAppearance.BorderColor : DD_Group.DD_Color;
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.FlatStyle = FlatStyle.Flat;
            this.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = Color.Black;
            if (DD_Group != null)
            {
                // Gives focus to the parent group after restyling.
                DD_Group.Focus();
            }
        }

        /// <summary>
        /// 设置按钮不是选中状态
        /// </summary>
        public void DD_SetUnSelected()
        {
            DD_IsSelected = false;
            DD_SetUnSelectedStyle();
        }
        private void DD_SetUnSelectedStyle()
        {
            
            this.BackColor = Color.White;
            // The unselected border is a fixed light grey that does not depend on the group.
            this.FlatAppearance.BorderColor = System.Drawing.ColorTranslator.FromHtml("#EEF1F3");
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.FlatStyle = FlatStyle.Flat;
            this.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = Color.Black;
            if (DD_Group != null)
            {
                DD_Group.Focus();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            // The group is given the button before base.OnClick, so it has already been handled by
            // the group when Click handlers run.
            DD_Group.DD_GroupSelection(this);
            base.OnClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);
            // Hover tint replaces BackColor; OnMouseLeave puts back white, which both the selected
            // and unselected styles use.
            this.BackColor = System.Drawing.ColorTranslator.FromHtml("#F9F9FD");
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.BackColor = Color.White;
        }

        #endregion

        #region 右下角小三角

        #region 绘制仅当被选中的button

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            // Only a selected button gets the marker. With the default 60x27 size the points are
            // (60,20), (52,27) and (60,27), an 8 by 7 pixel triangle tucked into the bottom-right
            // corner.
            if (DD_IsSelected)
            {
                Color c1 = this.FlatAppearance.BorderColor;
                System.Drawing.Brush br = new System.Drawing.SolidBrush(c1);
                Point[] p = new Point[3];
                p[0] = new Point(this.Width, this.Height - 7);
                p[1] = new Point(this.Width - 8, this.Height);
                p[2] = new Point(this.Width, this.Height);

                pevent.Graphics.FillPolygon(br, p); 
            }
        }
        #endregion

        #endregion


    }
}
