using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 一个网站要的验证码：图片、提示、输入框。用户输入后交给发布类（InputImageCodeCallback，在后台线程）；
    /// 网站说验证码不对时显示原因并换一张图让用户重输，网站收下时引发 Accepted。
    /// 验证码窗口（ImageCodeForm）和登录网站界面（AutoLoginForm）的验证码行都用它。
    /// </summary>
    public class ImageCodePanel : Panel
    {
        private readonly InputImageCodeArgs _args;
        private readonly PictureBox picCode = new PictureBox();
        private readonly TextBox txtCode = new TextBox();
        private readonly Button btnOk = new Button();
        private readonly Label lblMessage = new Label();

        /// <summary>网站收下了验证码（在界面线程上）。</summary>
        public event EventHandler Accepted;

        public ImageCodePanel(InputImageCodeArgs args, string title)
        {
            _args = args;
            this.Size = new Size(470, 64);
            Label lblTitle = new Label();
            lblTitle.Text = title + "  " + args.Hint;
            lblTitle.SetBounds(4, 4, 460, 18);
            picCode.SetBounds(4, 26, 100, 32);
            picCode.SizeMode = PictureBoxSizeMode.Zoom;
            picCode.BorderStyle = BorderStyle.FixedSingle;
            picCode.Image = args.Image;
            txtCode.SetBounds(110, 30, 90, 23);
            txtCode.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    Submit();
                }
            };
            btnOk.Text = "确定";
            btnOk.SetBounds(206, 29, 56, 25);
            btnOk.Click += delegate { Submit(); };
            LinkLabel lnkReload = new LinkLabel();
            lnkReload.Text = "换一张";
            lnkReload.SetBounds(268, 33, 50, 18);
            lnkReload.LinkClicked += delegate { Reload(); };
            lblMessage.ForeColor = Color.Red;
            lblMessage.SetBounds(320, 33, 146, 18);
            this.Controls.AddRange(new Control[] { lblTitle, picCode, txtCode, btnOk, lnkReload, lblMessage });
        }

        public InputImageCodeArgs Args
        {
            get { return _args; }
        }

        /// <summary>
        /// 把输入的验证码交给发布类。
        /// </summary>
        public void Submit()
        {
            string code = txtCode.Text.Trim();
            if (code.Length == 0)
            {
                lblMessage.Text = "请输入验证码";
                return;
            }
            btnOk.Enabled = false;
            lblMessage.Text = "正在提交...";
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    _args.Sender.InputImageCodeCallback(code, delegate(bool close, string msg)
                    {
                        OnUi(delegate
                        {
                            if (close)
                            {
                                lblMessage.Text = string.Empty;
                                EventHandler handler = Accepted;
                                if (handler != null)
                                {
                                    handler(this, EventArgs.Empty);
                                }
                            }
                            else
                            {
                                lblMessage.Text = string.IsNullOrEmpty(msg) ? "验证码错误" : msg;
                                txtCode.Clear();
                                btnOk.Enabled = true;
                                Reload();
                            }
                        });
                    });
                }
                catch (Exception ex)
                {
                    LogManager.Error("ImageCodePanel.Submit", ex);
                    OnUi(delegate
                    {
                        lblMessage.Text = ex.Message;
                        btnOk.Enabled = true;
                    });
                }
            });
        }

        /// <summary>
        /// 向网站再要一张验证码图片。
        /// </summary>
        public void Reload()
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    _args.Sender.ReGetImageCode(delegate(Image image)
                    {
                        OnUi(delegate { picCode.Image = image; });
                    });
                }
                catch (Exception ex)
                {
                    LogManager.Error("ImageCodePanel.Reload", ex);
                }
            });
        }

        private void OnUi(MethodInvoker action)
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
