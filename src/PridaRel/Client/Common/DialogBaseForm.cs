/*
 * Provides a borderless dialog frame that MessageBoxForm and other forms derive from: a dark title
 * bar that drags the window, a white body panel, and a light bottom bar holding a submit button.
 * The constructor builds the controls, then Init restyles them and wires title-bar dragging and
 * border painting. On the first Load the bottom bar, title and body are sized from the form's
 * current size, so a derived form only sets its own size and content. The close button closes the
 * form unless CancelBaseCloseEnent is true.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using PridaRel.Common.WinForm.Controls;
using System.ComponentModel;
using PridaRel.Client;
namespace PridaRel.Client.Common
{
    public class DialogBaseForm : ErpBaseForm
    {
        #region - 控件定义 -
        public Button button_close;
        public Label label_Title;
        public Panel panel_Title;
        public Panel panel_main;
        public Panel panel_body;
        public Panel panel_bottom;
        public Evsaria.House.Erp.ErpControl.ErpButton1 button_submit;

        /// <summary>
        /// Shown in the designer with false as its default; when true, the base close button click
        /// does nothing and closing is left to other handlers.
        /// </summary>
        [Browsable(true), DefaultValue(false)]
        public Boolean CancelBaseCloseEnent
        {
            get
            {
                return _cancelBaseCloseEnent;
            }
            set
            {
                _cancelBaseCloseEnent = value;
            }
        }

        /// <summary>
        /// 重命名属性-Label 标题
        /// </summary>
        public Label Label_Title
        {
            get
            {
                return label_Title;
            }
        }

        /// <summary>
        /// 重命名属性-Button 提交按钮
        /// </summary>
        public Button Button_Submit
        {
            get
            {
                return button_submit;
            }
        }

        /// <summary>
        /// 重命名属性-Button 关闭按钮
        /// </summary>
        public Button Button_Close
        {
            get
            {
                return button_close;
            }
        }

        private Boolean _cancelBaseCloseEnent = false;
        /// <summary>
        /// Cursor offset inside the title bar, recorded at mouse down; the drag handler subtracts
        /// it so the form keeps the same grip point.
        /// </summary>
        private Point _point = new Point();
        #endregion

        #region - 属性 -
        /// <summary>
        /// 是否编辑状态
        /// </summary>
        public bool IsUpdate = false;

        /// <summary>
        /// Set by the first Load layout; a second pass would shrink the form again by the bottom
        /// bar's height when that bar is hidden.
        /// </summary>
        private bool _isload = false;

        /// <summary>
        /// 主体内容边距
        /// </summary>
        private const Int32 ContentOffset_X = 6;

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region - 构造函数 -
        /// <summary>
        /// 构造函数
        /// </summary>
        public DialogBaseForm()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because it styles and subscribes to the controls
            // created there.
            Init();
        }
        #endregion

        private void Init()
        {
            //设置大标题长度
            panel_Title.Width = this.Width;
            //无标题样式
            this.FormBorderStyle = FormBorderStyle.None;

            //修改颜色
            this.panel_main.BackColor = ErpBaseForm.MainBackColor;
            // With no window border, the form's Width and Height equal panel_main's area, so this
            // one-pixel rectangle outlines the dialog.
            panel_main.Paint += (sender, e) =>
            {
                Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
                ControlPaint.DrawBorder(e.Graphics, rect, ColorTranslator.FromHtml("#414F6B"), ButtonBorderStyle.Solid);
            };

            label_Title.ForeColor = Color.White;
            panel_Title.BackColor = ColorTranslator.FromHtml("#414F6B");
            panel_Title.MouseDown += (sender, e) =>
            {
                _point.X = e.X;
                _point.Y = e.Y;
            };

            panel_Title.MouseMove += (sender, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Example: grabbed at (50, 10) inside the title bar with the cursor at screen
                    // (300, 200), the form moves to (250, 190); this relies on the title bar
                    // sitting at the form's top-left corner.
                    Point p = MousePosition;
                    p.Offset(-_point.X, -_point.Y);
                    this.Location = p;
                }
            };

            panel_body.BackColor = Color.White;
            panel_bottom.BackColor = ColorTranslator.FromHtml("#E0E7F4");
        }

        /// <summary>
        /// 控件布局
        /// </summary>
        private void DialogBaseForm_Load(object sender, EventArgs e)
        {
            if (_isload)
            {
                return;
            }
            _isload = true;

            if (panel_bottom.Visible)
            {
                //设置bottom长度
                panel_bottom.Width = this.Width - 2;
                panel_bottom.Location = new Point(1, this.Height - panel_bottom.Height - 1);
            }
            else
            {
                // When the bottom bar is hidden, the form loses that bar's height (30 by default)
                // instead of keeping an empty strip.
                this.Height -= panel_bottom.Height;
            }

            //设置大标题长度
            panel_Title.Width = this.Width;

            //设置主体位置和长度
            panel_body.Location = new Point(ContentOffset_X, panel_Title.Height + ContentOffset_X);

            panel_body.Width = this.Width - ContentOffset_X * 2;
            if (panel_bottom.Visible)
            {
                // With the default 600 by 420 size: bottom bar Y = 420 - 30 - 1 = 389, body top =
                // 26 + 6 = 32, body height = 389 - 26 - 12 = 351 and body width = 600 - 12 = 588,
                // the same as the designer values.
                panel_body.Height = panel_bottom.Location.Y - panel_Title.Height - ContentOffset_X * 2;
            }
            else
            {
                panel_body.Height = this.Height - panel_Title.Height - ContentOffset_X * 2;
            }

            //下边按钮在垂直方向上自动居中
            foreach (Control control in panel_bottom.Controls)
            {
                // Integer halves: a 23-pixel button in the 30-pixel bar gets Y = 15 - 11 = 4.
                control.Location = new Point(control.Location.X, panel_bottom.Height / 2 - control.Height / 2);
            }
        }

        #region - 事件处理 -
        /// <summary>
        /// 关闭事件
        /// </summary>
        private void button_close_Click(object sender, EventArgs e)
        {
            if (!CancelBaseCloseEnent)
            {
                this.Close();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region - 初始化各个组成部分 -

        private void InitializeComponent()
        {
            this.panel_bottom = new System.Windows.Forms.Panel();
            this.button_submit = new Evsaria.House.Erp.ErpControl.ErpButton1();
            this.panel_body = new System.Windows.Forms.Panel();
            this.panel_main = new System.Windows.Forms.Panel();
            this.panel_Title = new System.Windows.Forms.Panel();
            this.button_close = new System.Windows.Forms.Button();
            this.label_Title = new System.Windows.Forms.Label();
            this.panel_bottom.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.panel_Title.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_bottom
            // 
            this.panel_bottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_bottom.BackColor = System.Drawing.Color.Lavender;
            this.panel_bottom.Controls.Add(this.button_submit);
            this.panel_bottom.Location = new System.Drawing.Point(1, 389);
            this.panel_bottom.Name = "panel_bottom";
            this.panel_bottom.Size = new System.Drawing.Size(598, 30);
            this.panel_bottom.TabIndex = 7;
            // 
            // button_submit
            // 
            this.button_submit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_submit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.button_submit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_submit.ForeColor = System.Drawing.Color.White;
            this.button_submit.Location = new System.Drawing.Point(545, 4);
            this.button_submit.Name = "button_submit";
            this.button_submit.Size = new System.Drawing.Size(47, 23);
            this.button_submit.TabIndex = 2;
            this.button_submit.Text = "确定";
            this.button_submit.UseVisualStyleBackColor = true;
            // 
            // panel_body
            // 
            this.panel_body.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_body.Location = new System.Drawing.Point(6, 32);
            this.panel_body.Name = "panel_body";
            this.panel_body.Size = new System.Drawing.Size(588, 351);
            this.panel_body.TabIndex = 6;
            // 
            // panel_main
            // 
            this.panel_main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_main.Controls.Add(this.panel_bottom);
            this.panel_main.Controls.Add(this.panel_body);
            this.panel_main.Controls.Add(this.panel_Title);
            this.panel_main.Location = new System.Drawing.Point(0, 0);
            this.panel_main.Name = "panel_main";
            this.panel_main.Size = new System.Drawing.Size(600, 420);
            this.panel_main.TabIndex = 7;
            // 
            // panel_Title
            // 
            this.panel_Title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Title.Controls.Add(this.button_close);
            this.panel_Title.Controls.Add(this.label_Title);
            this.panel_Title.Location = new System.Drawing.Point(0, 0);
            this.panel_Title.Name = "panel_Title";
            this.panel_Title.Size = new System.Drawing.Size(600, 26);
            this.panel_Title.TabIndex = 5;
            // 
            // button_close
            // 
            this.button_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_close.FlatAppearance.BorderSize = 0;
            this.button_close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_close.Image = global::PridaRel.Client.Properties.Resources.close_1;
            this.button_close.Location = new System.Drawing.Point(571, 2);
            this.button_close.Name = "button_close";
            this.button_close.Size = new System.Drawing.Size(20, 18);
            this.button_close.TabIndex = 3;
            this.button_close.UseVisualStyleBackColor = true;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // label_Title
            // 
            this.label_Title.AutoSize = true;
            this.label_Title.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Title.ForeColor = System.Drawing.Color.Black;
            this.label_Title.Location = new System.Drawing.Point(9, 6);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(44, 12);
            this.label_Title.TabIndex = 0;
            this.label_Title.Text = "brivivia";
            // 
            // DialogBaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 420);
            this.Controls.Add(this.panel_main);
            this.Name = "DialogBaseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DialogBaseForm";
            this.Load += new System.EventHandler(this.DialogBaseForm_Load);
            this.panel_bottom.ResumeLayout(false);
            this.panel_main.ResumeLayout(false);
            this.panel_Title.ResumeLayout(false);
            this.panel_Title.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
