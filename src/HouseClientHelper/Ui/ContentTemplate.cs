/*
 * Dialog that edits either the top or the bottom content template in an HTML editor, chosen by
 * IsTopContent. The property must be set before the form loads, because Load reads it to pick
 * which stored value and enabled flag to show. If nothing is stored, it falls back to a greeting
 * built from the user's company and display name. OK writes the enabled flag and the editor text
 * back through the matching PostEnableSiteManage update and then closes. Cancel relies only on its
 * DialogResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Gipmis.Client.Controls;
using HouseClient;
using HouseClient.UI.Controls;
namespace HouseClientHelper.Ui
{
    /// <summary>
    /// 内容模板
    /// </summary>
    public class ContentTemplate : BaseForm
    {
        private HouseClient.UI.Controls.HtmlEditor htmlEditor1;
        private System.Windows.Forms.CheckBox cbEnabled;
        private ButtonXP btnOk;
        private System.Windows.Forms.Panel pnlWeb;
        private ButtonXP btnClose;
        private System.Windows.Forms.Label label1;
        
        /// <summary>
        /// 构造
        /// </summary>
        public ContentTemplate()
        {
            // The editor is not created by the designer; it has to be added after
            // InitializeComponent, once pnlWeb exists.
            InitializeComponent();
            ReloadHtmlEditor();
            this.Load += new EventHandler(ContentTemplate_Load);
            
        }

        void ContentTemplate_Load(object sender, EventArgs e)
        {
            string content=null;
            // The checkbox follows whether TopContent is non-empty, while the editor shows
            // TopContentValue. This overrides the designer's default of checked.
            if (IsTopContent)
            {
                content=PostEnableSiteManage.Instance.TopContentValue;
                cbEnabled.Checked = !string.IsNullOrEmpty(PostEnableSiteManage.Instance.TopContent);
            }
            else
            {
                content = PostEnableSiteManage.Instance.BottomContentValue;
                cbEnabled.Checked = !string.IsNullOrEmpty(PostEnableSiteManage.Instance.BottomContent);
            }

            // Falls back to the greeting when the stored value is null or empty.
            if (string.IsNullOrEmpty(content))
            {
                content=HouseGlobal.CurrentUser.CompanyName +HouseGlobal.CurrentUser.DisplayName + "真诚为您服务。";
            }
        
            htmlEditor1.Text = content;

            
        }

        /// <summary>
        /// Backs IsTopContent; its default of false means the bottom template.
        /// </summary>
        bool bn;
        /// <summary>
        /// 得到和设置是否为顶部内容
        /// </summary>
        public bool IsTopContent
        {
            get { return bn; }
            set { bn = value; }
        }


        
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (IsTopContent)
            {
                // Saves whatever the checkbox and editor currently hold, then closes in either
                // case.
                PostEnableSiteManage.Instance.UpdateTopContent(cbEnabled.Checked, htmlEditor1.Text);
            }
            else
            {
                PostEnableSiteManage.Instance.UpdateBottomContent(cbEnabled.Checked, htmlEditor1.Text);

            }
            this.Close();
        }



        #region 设计器变量

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cbEnabled = new System.Windows.Forms.CheckBox();
            this.btnOk = new Gipmis.Client.Controls.ButtonXP();
            this.pnlWeb = new System.Windows.Forms.Panel();
            this.btnClose = new Gipmis.Client.Controls.ButtonXP();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbEnabled
            // 
            this.cbEnabled.AutoSize = true;
            this.cbEnabled.Checked = true;
            this.cbEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbEnabled.Location = new System.Drawing.Point(344, 310);
            this.cbEnabled.Name = "cbEnabled";
            this.cbEnabled.Size = new System.Drawing.Size(72, 16);
            this.cbEnabled.TabIndex = 0;
            this.cbEnabled.Text = "启用设置";
            this.cbEnabled.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnOk.DefaultScheme = true;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.Hint = "";
            this.btnOk.Location = new System.Drawing.Point(452, 306);
            this.btnOk.Name = "btnOk";
            this.btnOk.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Blue;
            this.btnOk.Size = new System.Drawing.Size(77, 24);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "确认";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlWeb
            // 
            this.pnlWeb.Location = new System.Drawing.Point(12, 12);
            this.pnlWeb.Name = "pnlWeb";
            this.pnlWeb.Size = new System.Drawing.Size(613, 284);
            this.pnlWeb.TabIndex = 4;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnClose.DefaultScheme = true;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Hint = "";
            this.btnClose.Location = new System.Drawing.Point(548, 306);
            this.btnClose.Name = "btnClose";
            this.btnClose.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Blue;
            this.btnClose.Size = new System.Drawing.Size(77, 24);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "取消";
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 311);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(221, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "建议不要填写电话，网址链接，以免删帖";
            // 
            // ContentTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 338);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnlWeb);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cbEnabled);
            this.Name = "ContentTemplate";
            this.Text = "内容模板设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        public void ReloadHtmlEditor()
        {
            // Each call removes any earlier editor from the panel and replaces it with a fresh,
            // empty one, so its text is not carried over.
            if (htmlEditor1 != null)
            {
                pnlWeb.Controls.Remove(htmlEditor1);
            }
            htmlEditor1 = new HouseClient.UI.Controls.HtmlEditor();
            this.htmlEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
       
            this.htmlEditor1.Name = "htmlEditor1";
            this.htmlEditor1.Dock = DockStyle.Fill;
            this.htmlEditor1.TabIndex = 0;
         
            pnlWeb.Controls.Add(this.htmlEditor1);
        }
    }
}
