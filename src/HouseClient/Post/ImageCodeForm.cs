using System;
using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 验证码窗口：发布、刷新时网站要验证码（PostHouseDataManager.UserInputImageCode）时弹出，用户输入后交给网站，
    /// 网站收下即关闭。登录时取消则该次登录失败。
    /// </summary>
    public class ImageCodeForm : BaseForm
    {
        private readonly ImageCodePanel _panel;
        private bool _accepted;

        public ImageCodeForm(InputImageCodeArgs args)
        {
            SiteUserInfo user = args.Sender.CurrentSiteUser;
            string title = user == null ? string.Empty : (user.WebSite == null ? user.SiteName : user.WebSite.SiteName) + "：" + user.UserName;
            _panel = new ImageCodePanel(args, title);
            _panel.Location = new Point(8, 8);
            _panel.Accepted += delegate
            {
                _accepted = true;
                Close();
            };
            Button btnCancel = new Button();
            btnCancel.Text = "取消";
            btnCancel.SetBounds(410, 80, 66, 25);
            btnCancel.Click += delegate { Close(); };
            this.Controls.Add(_panel);
            this.Controls.Add(btnCancel);
            this.ClientSize = new Size(486, 112);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Text = "请输入验证码";
            this.FormClosed += delegate(object sender, FormClosedEventArgs e)
            {
                HousePostBase poster = args.Sender;
                if (!poster.IsLogin && !_accepted)
                {
                    poster.LoginCallback(false, "没有输入验证码");
                }
            };
        }

        /// <summary>
        /// 在 owner 的界面线程上弹出验证码窗口（可在任何线程上调用）。
        /// </summary>
        public static void Ask(Control owner, InputImageCodeArgs args)
        {
            MethodInvoker show = delegate
            {
                ImageCodeForm form = new ImageCodeForm(args);
                Form main = owner == null ? null : owner.FindForm();
                if (main != null)
                {
                    form.Icon = main.Icon;
                }
                form.Show();
            };
            if (owner != null && owner.InvokeRequired)
            {
                owner.BeginInvoke(show);
            }
            else
            {
                show();
            }
        }
    }
}
