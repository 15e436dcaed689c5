using System;
using System.Drawing;
using System.Windows.Forms;
using Gipmis.Client.Controls;
using HouseClient;

namespace HouseClientHelper.Ui
{
    /// <summary>
    /// 采集设置：抓取房源时图片的水印处理，以及浏览58、赶集网页时清除的脚本和框架。
    /// 保存在发布设置（PostEnableSiteManage）中。
    /// </summary>
    public class CaptureSetting : BaseForm
    {
        private CheckBox cbAutoClearWater;
        private CheckBox cbCaptureImage;
        private CheckBox cbOverrideImage;
        private CheckBox cbClear58Js;
        private CheckBox cbClear58Iframe;
        private CheckBox cbClearGanjiJs;
        private CheckBox cbClearGanjiIframe;
        private ButtonXP btnOk;
        private ButtonXP btnClose;

        public CaptureSetting()
        {
            InitializeComponent();
            PostEnableSiteManage setting = PostEnableSiteManage.Instance;
            cbAutoClearWater.Checked = setting.IsAutoClearWater;
            cbCaptureImage.Checked = setting.IsCaptureImage;
            cbOverrideImage.Checked = setting.IsOverrideImage;
            cbClear58Js.Checked = setting.IsCaptureClear58Js;
            cbClear58Iframe.Checked = setting.IsCaptureClear58Iframe;
            cbClearGanjiJs.Checked = setting.IsCaptureClearGanjiJs;
            cbClearGanjiIframe.Checked = setting.IsCaptureClearGanjiIframe;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            PostEnableSiteManage setting = PostEnableSiteManage.Instance;
            setting.IsAutoClearWater = cbAutoClearWater.Checked;
            setting.IsCaptureImage = cbCaptureImage.Checked;
            setting.IsOverrideImage = cbOverrideImage.Checked;
            setting.IsCaptureClear58Js = cbClear58Js.Checked;
            setting.IsCaptureClear58Iframe = cbClear58Iframe.Checked;
            setting.IsCaptureClearGanjiJs = cbClearGanjiJs.Checked;
            setting.IsCaptureClearGanjiIframe = cbClearGanjiIframe.Checked;
            setting.Save();
            DialogResult = DialogResult.OK;
            Close();
        }

        private CheckBox AddCheckBox(string text, int y)
        {
            CheckBox cb = new CheckBox();
            cb.AutoSize = true;
            cb.Location = new Point(20, y);
            cb.Text = text;
            Controls.Add(cb);
            return cb;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.cbAutoClearWater = AddCheckBox("抓取的图片自动去除网站水印", 16);
            this.cbCaptureImage = AddCheckBox("抓取的图片按截取区域裁掉水印", 42);
            this.cbOverrideImage = AddCheckBox("抓取的图片用压盖图盖住水印", 68);
            this.cbClear58Js = AddCheckBox("浏览58同城时清除网页脚本", 104);
            this.cbClear58Iframe = AddCheckBox("浏览58同城时清除网页框架", 130);
            this.cbClearGanjiJs = AddCheckBox("浏览赶集网时清除网页脚本", 156);
            this.cbClearGanjiIframe = AddCheckBox("浏览赶集网时清除网页框架", 182);
            this.btnOk = new ButtonXP();
            this.btnOk.DefaultScheme = true;
            this.btnOk.Scheme = ButtonXP.Schemes.Blue;
            this.btnOk.Location = new Point(120, 220);
            this.btnOk.Size = new Size(77, 24);
            this.btnOk.Text = "确认";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnClose = new ButtonXP();
            this.btnClose.DefaultScheme = true;
            this.btnClose.Scheme = ButtonXP.Schemes.Blue;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(210, 220);
            this.btnClose.Size = new Size(77, 24);
            this.btnClose.Text = "取消";
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnClose);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(310, 260);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "CaptureSetting";
            this.Text = "采集设置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
