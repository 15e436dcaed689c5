/*
 * A base form that applies a shared background colour and shows short messages as a tooltip next
 * to a given control, placed in coordinates relative to that control's top-level window. It also
 * carries helpers that stack button groups down the centre of a panel with dotted separators, and
 * that place one control below another.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Evsaria.House.Erp.Ui
{
   public class ErpBaseForm : Form
    {
        //头部边距
        protected const int OffsetTop = 0;
        //左右边距
        protected int OffsetLeft = 0;
       //界面工具提示
       protected ToolTip _toolTip = null;

       #region 全局样式设置

       /// <summary>
       /// 全局窗体背景色
       /// </summary>
       public static Color MainBackColor = ColorTranslator.FromHtml("#F5F5F5");

       #endregion

        public ErpBaseForm()
        {
            // MainBackColor is static, so changing it affects forms created afterwards.
            InitializeComponent();
            //设置统一背景色
            this.BackColor = MainBackColor;  
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "ErpBaseForm";
        }
        private System.ComponentModel.IContainer components = null;
        #region 显示界面消息-方法

        /// <summary>
        /// 显示界面消息
        /// </summary>
        /// <param name="text">提示文本</param>
        /// <param name="sender">动作实体者</param>
        protected void ShowMessageFocus(string text, object sender)
        {
            ((Control)sender).Focus();
            // Focus is given first so the control is active when the message appears; sender must
            // be a Control.
            ShowMessage(text, (Control)sender);
        }

        /// <summary>
        /// 显示界面消息
        /// </summary>
        /// <param name="text">提示文本</param>
        /// <param name="sender">动作实体者</param>
        protected void ShowMessage(string text, object sender)
        {
            // A null sender passes through as a null control, placing the message at the form's
            // top-left.
            ShowMessage(text, (Control)sender);
        }

        /// <summary>
        /// 显示界面消息
        /// </summary>
        /// <param name="text">提示文本</param>
        /// <param name="con">动作实体者</param>
        protected void ShowMessage(string text,Control con)
        {
            // One tooltip is created on first use and reused for every later message.
            if (_toolTip == null)
            {
                _toolTip = new ToolTip();
                _toolTip.BackColor = Color.FromArgb(152, 0, 48);
                _toolTip.ForeColor = Color.White;
            }

            #region 计算坐标

            int dX = 0;
            int dY = 0;
            if (con != null)
            {
                Point pos = con.PointToScreen(new Point(0, 0));
                // Both points are screen coordinates of client origins, so their difference is the
                // control's position within its top-level window.
                Point formPos = con.TopLevelControl.PointToScreen(new Point(0, 0));
                pos.X -= formPos.X;
                pos.Y -= formPos.Y;

                dX = pos.X;
                dY = pos.Y;

                string[] lines = text.Split('\r');

                if (lines.Length > 1)
                {
                    // Raises the tooltip 20 pixels per extra line split on '\r', e.g. three lines
                    // lift it by 40.
                    dY -= ((lines.Length - 1) * 20);
                }
            }
            #endregion
            // When this form is hidden or embedded in another window (a tooltip needs a top-level
            // window), the tooltip is attached to the control's top-level window instead, so con
            // must be non-null in that branch.
            if (this.Visible && this.TopLevel)
            {
                // Hiding first restarts the tooltip, which then shows 3 + OffsetLeft right and 4
                // below the control's corner for 2000 ms.
                _toolTip.Hide(this);
                //界面活动
                _toolTip.Show(text, this, dX + 3 + OffsetLeft, dY + 4, 2000);
            }
            else
            {
                _toolTip.Hide(con.TopLevelControl);
                //界面活动
                _toolTip.Show(text, con.TopLevelControl, dX + 3 + OffsetLeft, dY + 4, 2000);
            }
        }

        #endregion

        #region 旧的内容

        /// <summary>
      /// 对于非统一布局的界面，使其的控件高度距离保持一致--方法
      /// </summary>
      /// <param name="list"></param>
      /// <param name="panel_funbutton"></param>
        protected void FunctionButtonLayout(List<List<Button>> list, Panel panel_funbutton)
        {

            // Vertical step between buttons within a group, plus 5 added where it is applied.
            int TopOffSet = 30;
            //顶部偏移
            Point Location = new Point(20, 0);

            foreach (List<Button> l in list)
            {
                // Empty groups place nothing and add no separator.
                if (l.Count > 0)
                {
                    for (int i = 0; i < l.Count; i++)
                    {
                        //middle
                        var mh = panel_funbutton.Width / 2;
                        // Centres each button horizontally in panel_funbutton.
                        int x = mh - l[i].Width / 2;

                        if (i == 0)
                        {
                            // The first group starts at Y 10; later groups start 20 below the
                            // previous separator.
                            l[i].Location = new Point(x, Location.Y == 0 ? 10 : Location.Y + 20);
                        }
                        else
                        {
                            // Each later button sits 35 below the one above, e.g. 10 then 45 in
                            // the first group.
                            l[i].Location = new Point(x, Location.Y + TopOffSet + 5);
                        }
                        l[i].Visible = true;
                        Location = l[i].Location;
                    }

                    Label dsl = new Label();
                    dsl.Text =
                   ".........";
                    dsl.ForeColor = System.Drawing.SystemColors.ActiveCaption;
                    // The separator is placed 28 below the group's last button, at that button's
                    // X, e.g. Y 73 after buttons at 10 and 45, so the next group begins at 93.
                    dsl.Location = new Point(Location.X, Location.Y + 28);
                    panel_funbutton.Controls.Add(dsl);
                    Location = dsl.Location;
                }

            }

        }


        /// <summary>
        /// 调整控件下载的位置
        /// </summary>
        /// <param name="upsideC"></param>
        /// <param name="setC"></param>
        /// <param name="offsetY">修改控件相应的尺寸</param>
        /// <param name="isMove">true 移动控件位置不调整大小 false 调整大小不移动控件位置</param>
        public void SetLayoutForBelowControlLocation(System.Windows.Forms.Control upsideC, System.Windows.Forms.Control setC,int offsetY, bool isMove)
        {
           
           
            int oldY = setC.Location.Y;
            // The new position keeps setC's X and puts its top offsetY pixels below upsideC's
            // bottom edge.
            System.Drawing.Point pt = new Point(setC.Location.X, upsideC.Location.Y + upsideC.Size.Height+offsetY);

            // When isMove is true only the position changes and the height is left as is.
            if (isMove)
            {

            }
            else
            {
                // Adjusts the height by the distance moved so the bottom edge stays put, e.g.
                // moving up from Y 100 to 80 adds 20.
                setC.Height += oldY - pt.Y;
            }

            setC.Location = pt;
        }
     }
        #endregion
}
