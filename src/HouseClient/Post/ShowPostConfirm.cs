using System;
using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 发布前的确认：列出已发布过的房源和网站（SetHtml 给的说明），用户选只发布到没有发布过的网站、
    /// 全部重新发布或取消。点了发布按钮时 IsClick 为 true，只发没发布过的时 IsPostNotPost 为 true。
    /// </summary>
    public class ShowPostConfirm : BaseForm
    {
        private readonly TextBox txtInfo = new TextBox();

        public ShowPostConfirm()
        {
            txtInfo.Multiline = true;
            txtInfo.ReadOnly = true;
            txtInfo.ScrollBars = ScrollBars.Vertical;
            txtInfo.BackColor = SystemColors.Window;
            txtInfo.SetBounds(10, 10, 500, 240);
            Button btnNotPost = new Button();
            btnNotPost.Text = "只发布到没有发布过的网站";
            btnNotPost.SetBounds(10, 262, 190, 28);
            btnNotPost.Click += delegate { Choose(true); };
            Button btnAll = new Button();
            btnAll.Text = "全部重新发布";
            btnAll.SetBounds(210, 262, 120, 28);
            btnAll.Click += delegate { Choose(false); };
            Button btnCancel = new Button();
            btnCancel.Text = "取消";
            btnCancel.SetBounds(440, 262, 70, 28);
            btnCancel.Click += delegate { Close(); };
            this.Controls.AddRange(new Control[] { txtInfo, btnNotPost, btnAll, btnCancel });
            this.ClientSize = new Size(520, 300);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "发布确认";
        }

        /// <summary>点了发布按钮（没有取消）。</summary>
        public bool IsClick { get; private set; }

        /// <summary>只发布到还没有发布过的网站账号。</summary>
        public bool IsPostNotPost { get; private set; }

        /// <summary>
        /// 显示说明（HTML，显示其中的文字）。
        /// </summary>
        public void SetHtml(string html)
        {
            string text = (html ?? string.Empty).Replace("<br>", "\n").Replace("</div>", "\n");
            text = HouseHelper.Instance.GetInnerText(text);
            txtInfo.Text = text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine).Trim();
        }

        private void Choose(bool notPost)
        {
            IsClick = true;
            IsPostNotPost = notPost;
            Close();
        }
    }
}
