/*
 * Serves as the base for the client's forms: it sets the shared light background and supplies
 * helpers that derived forms call. FunctionButtonLayout stacks groups of buttons down a panel,
 * with a dotted separator label after each group. ShowMessage shows a dark-red tooltip next to a
 * control for two seconds; it creates one ToolTip on first use and reuses it.
 * SetLayoutForBelowControlLocation moves or stretches a control so it sits below another. AsynCall
 * passes server work and its callbacks to UIRemote.AsynCall with this form as the first argument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PridaRel.Entity.User;

using HClient = HouseClient;

namespace PridaRel.Client.Common
{
    public class ErpBaseForm : Form
    {
        /// <summary>
        /// 控件布局初始高度
        /// </summary>
        protected const Int32 OffsetTop = 0;

        /// <summary>
        /// 控件布局初始左边距
        /// </summary>
        protected Int32 OffsetLeft = 0;

        /// <summary>
        /// Created on the first ShowMessage call and reused for every later message on this form.
        /// </summary>
        protected ToolTip _toolTip = null;

        /// <summary>
        /// Static and shared; DialogBaseForm also paints panel_main with it.
        /// </summary>
        public static Color MainBackColor = ColorTranslator.FromHtml("#F5F5F5");

        private System.ComponentModel.IContainer components = null;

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


        #region - 构造函数 -
        /// <summary>
        /// 构造函数
        /// </summary>
        public ErpBaseForm()
        {
            InitializeComponent();

            this.BackColor = MainBackColor;
        }
        #endregion

        /// <summary>
        /// 控件布局
        /// </summary>
        /// <param name="list">列表</param>
        /// <param name="panel_funbutton">按钮容器</param>
        protected void FunctionButtonLayout(List<List<Button>> list, Panel panel_funbutton)
        {
            // Vertical step between buttons of one group; each later button goes 35 pixels (per +
            // 5) below the previous one.
            Int32 per = 30;
            Point p = new Point(20, 0);
            foreach (var t in list)
            {
                // Empty groups are skipped and get no separator. For two groups of two buttons:
                // buttons at Y 10 and 45, a separator at 73, the next group at 93 and 128, then a
                // separator at 156.
                if (t.Count > 0)
                {
                    for (Int32 i = 0; i < t.Count; i++)
                    {
                        //水平居中
                        Int32 center = panel_funbutton.Width / 2;
                        // Centers each button on the panel's current width. Buttons are only
                        // positioned and made visible here, so they must already be in the panel.
                        Int32 left = center - t[i].Width / 2;

                        //第一个打底
                        if (i == 0)
                        {
                            //默认10 重复修改垂直位置10
                            t[i].Location = new Point(left, p.Y == 0 ? 10 : p.Y + 20);
                        }
                        else
                        {
                            //相对上一个控件
                            t[i].Location = new Point(left, p.Y + per + 5);
                        }

                        t[i].Visible = true;
                        p = t[i].Location;
                    }
                    //增加标签
                    Label l = new Label();
                    l.Text = ".........";
                    l.ForeColor = SystemColors.ActiveCaption;
                    // The separator takes the last button's left edge, so its X follows that
                    // button rather than the panel center.
                    l.Location = new Point(p.X, p.Y + 28);
                    panel_funbutton.Controls.Add(l);

                    p = l.Location;
                }
            }
        }

        /// <summary>
        /// sender must be a Control; the cast throws otherwise.
        /// </summary>
        protected void ShowMessageFocus(string text, object sender)
        {
            ((Control)sender).Focus();
            ShowMessage(text, (Control)sender);
        }

        /// <summary>
        /// 显示提示信息
        /// </summary>
        /// <param name="text">提示信息</param>
        /// <param name="sender">提示对象</param>
        public void ShowMessage(string text, object sender)
        {
            ShowMessage(text, (Control)sender);
        }

        /// <summary>
        /// 显示提示信息
        /// </summary>
        /// <param name="text">提示信息</param>
        /// <param name="con">控件</param>
        protected void ShowMessage(string text, Control con)
        {
            if (_toolTip == null)
            {
                _toolTip = new ToolTip();
                _toolTip.BackColor = Color.FromArgb(152, 0, 48);
                _toolTip.ForeColor = Color.White;
            }

            Int32 posX = 0;
            Int32 posY = 0;

            if (con != null)
            {
                // Converts the control's origin into coordinates relative to its top-level window.
                // For example, screen (400, 300) minus the window client origin (100, 80) gives
                // (300, 220).
                Point p = con.PointToScreen(new Point(0, 0));
                Point p1 = con.TopLevelControl.PointToScreen(new Point(0, 0));
                p.X = p.X - p1.X;
                p.Y = p.Y - p1.Y;

                posX = p.X;
                posY = p.Y;

                var ts = text.Split('\r');
                if (ts.Length > 1)
                {
                    // Text split on carriage returns is raised 20 pixels for each extra line, so
                    // three lines move it up 40 and longer tips sit higher.
                    posY -= (ts.Length - 1) * 20;
                }
            }

            // When this form is hidden or embedded in another window (a tooltip needs a top-level
            // window), the tip is shown on the control's top-level window instead. In that case
            // con must be non-null. The tip is offset by 3 px plus OffsetLeft, 4 px down, and
            // stays for 2000 ms.
            if (this.Visible && this.TopLevel)
            {
                // Hiding first removes any tip still showing from an earlier call before the new
                // text and its timeout start.
                _toolTip.Hide(this);
                _toolTip.Show(text, this, posX + 3 + OffsetLeft, posY + 4, 2000);
            }
            else
            {
                _toolTip.Hide(con.TopLevelControl);
                _toolTip.Show(text, con.TopLevelControl, posX + 3 + OffsetLeft, posY + 4, 2000);
            }
        }

        #region - 改变控件层次 -
        /// <summary>
        /// 改变控件层次(为指定控件底部创建出某段高度的空间)
        /// </summary>
        /// <param name="upsideC">上方控件</param>
        /// <param name="setC">操作控件</param>
        /// <param name="offsetY">偏移量</param>
        /// <param name="isMove">操作类型(true:移动|false:伸缩)</param>
        public void SetLayoutForBelowControlLocation(Control upsideC, Control setC, Int32 offsetY, Boolean isMove)
        {
            Int32 y = setC.Location.Y;
            // The target top is the upper control's bottom edge plus offsetY.
            Point point = new Point(setC.Location.X, upsideC.Location.Y + upsideC.Size.Height + offsetY);
            if (isMove)
            {
                //移动位置
                setC.Location = point;
                return;
            }
            //伸展位置
            setC.Height += (y - point.Y);
            setC.Location = point;
        }
        #endregion

        /// <summary>
        /// 异步调用
        /// </summary>
        /// <param name="senderObj">哪个对象函数来做</param>
        /// <param name="shadeBody">哪个区域阴暗</param>
        /// <param name="callServerAction">服务器执行业务的程序</param>
        /// <param name="successAction">成功的程序</param>
        public void AsynCall(object senderObj, Control shadeBody, HClient.Action callServerAction, HClient.Action successAction)
        {
            // Shorthand with no error callback and no completion callback.
            AsynCall(senderObj, shadeBody, callServerAction, successAction, null, null);
        }

        public void AsynCall(object senderObj, Control shadeBody, HClient.Action callServerAction, HClient.Action successAction, Action<Exception> errorAction, HClient.Action overAction)
        {
            UIRemote.AsynCall(this, senderObj, shadeBody, callServerAction, successAction, errorAction, overAction);
        }

    }
}
