using System;
using System.Drawing;
using System.Windows.Forms;
using Evsaria.House.Erp.ErpControl;
using PridaRel.Common.WinForm.Controls;

namespace Evsaria.House.Erp
{
    partial class CompanyPageForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_Main = new System.Windows.Forms.Panel();
            this.label_FirstShow = new System.Windows.Forms.Label();
            this.panel_Menu = new System.Windows.Forms.Panel();
            this.mainTab = new Evsaria.House.Erp.ErpControl.ErpTabControl();
            this.panel_Main.SuspendLayout();
            this.SuspendLayout();
            //
            // panel_Main
            //
            this.panel_Main.Controls.Add(this.mainTab);
            this.panel_Main.Controls.Add(this.label_FirstShow);
            this.panel_Main.Controls.Add(this.panel_Menu);
            this.panel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Main.Location = new System.Drawing.Point(0, 0);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new System.Drawing.Size(727, 676);
            this.panel_Main.TabIndex = 0;
            //
            // label_FirstShow
            //
            this.label_FirstShow.AutoSize = true;
            this.label_FirstShow.ForeColor = System.Drawing.Color.Blue;
            this.label_FirstShow.Location = new System.Drawing.Point(88, 52);
            this.label_FirstShow.Name = "label_FirstShow";
            this.label_FirstShow.Size = new System.Drawing.Size(119, 12);
            this.label_FirstShow.TabIndex = 15;
            this.label_FirstShow.Text = "正在初始化请稍等...";
            //
            // panel_Menu
            //
            this.panel_Menu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panel_Menu.Location = new System.Drawing.Point(0, 0);
            this.panel_Menu.Name = "panel_Menu";
            this.panel_Menu.Size = new System.Drawing.Size(148, 676);
            this.panel_Menu.TabIndex = 5;
            // 
            // mainTab
            // 
            this.mainTab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainTab.BackColor = System.Drawing.Color.WhiteSmoke;
            this.mainTab.DD_TabCloseBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mainTab.DD_TabCloseShow = true;
            this.mainTab.DD_TabPageBorderColor = System.Drawing.Color.WhiteSmoke;
            this.mainTab.DD_TabTextNormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mainTab.DD_TabTextOffsetLeft = 10;
            this.mainTab.DD_TabTextSelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mainTab.ItemSize = new System.Drawing.Size(120, 28);
            this.mainTab.Location = new System.Drawing.Point(147, 0);
            this.mainTab.Name = "mainTab";
            this.mainTab.SelectedIndex = 0;
            this.mainTab.Size = new System.Drawing.Size(580, 676);
            this.mainTab.TabIndex = 17;
            
            //
            // StorePageForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(727, 676);
            this.Controls.Add(this.panel_Main);
            this.Name = "CompanyPageForm";
            this.Text = "StorePageForm";
            this.Load += new System.EventHandler(this.CompanyPageForm_Load);
            this.panel_Main.ResumeLayout(false);
            this.panel_Main.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region 标签页集合管理

        #region 添加
        /// <summary>
        /// 在mainTab1里添加标签页;
        /// </summary>
        /// <param name="tagArgs"></param>
        /// <param name="mainControl"></param>
        public void TabPage_Add(ErpTabPageTag tagArgs, Control mainControl)
        {
            TabPage_Add(tagArgs, mainControl, false);
        }
        /// <summary>
        /// 在mainTab1里添加标签页;
        /// </summary>
        /// <param name="tagArgs"></param>
        /// <param name="mainControl"></param>
        public void TabPage_Replace(ErpTabPageTag tagArgs, Control mainControl)
        {
            TabPage_Add(tagArgs, mainControl, true);
        }
        /// <summary>
        /// 在mainTab1里添加标签页;
        /// </summary>
        /// <param name="tagArgs"></param>
        /// <param name="mainControl"></param>
        public void TabPage_Add(ErpTabPageTag tagArgs, Control mainControl, bool replace)
        {
            tagArgs.Form.TopLevel = false;
            tagArgs.Form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;

            TabPage curtTabPageTag = null;
            foreach (TabPage item in this.mainTab.TabPages)
            {
                ErpTabPageTag tagVaue = item.Tag as ErpTabPageTag;
                if (tagVaue == null)
                {
                    continue;
                }
                if (tagVaue.Id == tagArgs.Id)
                {
                    curtTabPageTag = item;
                    break;
                }
            }

            if (curtTabPageTag == null)
            {
                tagArgs.Form.Name = tagArgs.Id;//方便和form对象对应

                curtTabPageTag = new System.Windows.Forms.TabPage();
                curtTabPageTag.Tag = tagArgs;
                curtTabPageTag.Name = tagArgs.Id;
                curtTabPageTag.Text = tagArgs.Title;

                if (mainControl != null)//允许panel==null的情况 
                {
                    ErpTabPageForm wrapperForm = new ErpTabPageForm();
                    wrapperForm.PanelBody.Controls.Add(mainControl);
                    curtTabPageTag.Controls.Add(wrapperForm.PanelMain);
                }
                this.mainTab.TabPages.Add(curtTabPageTag);
            }
            else
            {
                curtTabPageTag.Text = tagArgs.Title;
                if (replace)
                {
                    Control[] foundMain = curtTabPageTag.Controls.Find("panelMain", false);
                    if (foundMain.Length > 0)
                    {
                        Panel panelMain = (Panel)foundMain[0];
                        Panel panelBody = (Panel)panelMain.Controls.Find("panelBody", false)[0];
                        panelBody.Controls.Clear();
                        panelBody.Controls.Add(mainControl);
                    }
                    else if (mainControl != null)
                    {
                        ErpTabPageForm wrapperForm = new ErpTabPageForm();
                        wrapperForm.PanelBody.Controls.Add(mainControl);
                        curtTabPageTag.Controls.Add(wrapperForm.PanelMain);
                    }
                }
            }
            this.mainTab.SelectedTab = curtTabPageTag;

            tagArgs.Form.Show();
            tagArgs.Form.CreateControl();//窗体自身没有父控件,Show不会触发Load(列表页在Load里加载)
            tagArgs.Form.Visible = tagArgs.Form.Parent != null;//Load后隐藏,没有父控件的窗体在Mono下会显示成空窗口
        }
        #endregion

        #region 移除标签;
        /// <summary>
        /// 移除标签页;
        /// </summary>
        /// <param name="toRemovePage"></param>
        public void TabPage_Remove(TabPage toRemovePage)
        {
            if (toRemovePage == null)
                return;
            ErpTabPageTag tp = toRemovePage.Tag as ErpTabPageTag;
            if (tp == null)
            {
                return;
            }
            if (tp.AllowClose == false)
            {
                return;
            }
            try
            {
                int index = this.mainTab.SelectedIndex - 1;
                if (index < 0)
                {
                    index = 0;
                }
                this.mainTab.SelectedIndex = index;
                this.mainTab.TabPages.Remove(toRemovePage);
                if (tp.Form != null)
                {
                    tp.Form.Close();
                }
                toRemovePage.Dispose();
                GC.Collect();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            tp.Form = null;
            Menu_Click(tp.MenuG2, true);
        }

        /// <summary>
        /// 双击关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TabPage_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Point formMousePos = new Point(e.X, e.Y);
            TabPage toRemovePage = null;
            for (int i = 0; i < mainTab.TabCount; i++)
            {
                if (mainTab.GetTabRect(i).Contains(formMousePos))
                {
                    toRemovePage = this.mainTab.SelectedTab;
                    break;
                }

            }
            this.TabPage_Remove(toRemovePage);
        }
        /// <summary>
        /// 判断是否是系统弄的tag
        /// </summary>
        /// <param name="toRemovePage"></param>
        private bool TabPage_Is(TabPage toRemovePage)
        {
            bool isOk = false;
            ErpTabPageTag tp = toRemovePage.Tag as ErpTabPageTag;
            if (tp == null)
            {
                return false;
            }
            isOk = true;
            return isOk;
        }
        /// <summary>
        /// 关闭触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void TabPage_Closed(System.Windows.Forms.Form sender, object eventArgs)
        {
            TabPage calledPage = null;

            foreach (TabPage item in this.mainTab.TabPages)
            {
                ErpTabPageTag tp = item.Tag as ErpTabPageTag;
                if (tp == null)
                {
                    continue;
                }
                if (tp.Form.Name == sender.Name)
                {
                    calledPage = item;
                    break;
                }
            }
            this.TabPage_Remove(calledPage);
        }
        /// <summary>
        /// 选中某个标签页;
        /// </summary>
        /// <param name="tabPage"></param>
        public void TabPage_Selecte(System.Windows.Forms.TabPage tabPage)
        {
            this.mainTab.SelectedTab = tabPage;
        }
        /// <summary>
        /// 尝试取tagPage;
        /// </summary>
        /// <param name="id"></param>
        /// <param name="outTabPage"></param>
        /// <returns></returns>
        private bool TabPage_TryGetTabPageTag(string id, out System.Windows.Forms.TabPage outTabPage)
        {
            outTabPage = null;
            foreach (TabPage item in this.mainTab.TabPages)
            {
                if (item.Name == id)
                {
                    outTabPage = item;
                    break;
                }
            }
            return outTabPage != null;
        }
        #endregion

        #endregion

        #region 布局变量
        private System.Windows.Forms.Panel panel_Main;

        private System.Windows.Forms.Panel panel_Menu;
        private ErpControl.LeftMenu.MenuControl _menuControl;

        private System.Windows.Forms.Label label_FirstShow;
        private ErpControl.ErpTabControl mainTab;
        #endregion
    }
}
