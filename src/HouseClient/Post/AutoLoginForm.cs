using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 网站自动登录（主窗口的一个标签页，显示的是本窗体的 pnlMain）：列出全部网站账号，逐个登录，
    /// 网站要验证码时在下方加一行验证码（图片、输入框），用户输入后交给网站；登录结束时去掉该行，显示结果。
    /// 登录过的账号留在 PostHouseDataManager 中，发布时不用再登录。
    /// </summary>
    public class AutoLoginForm : BaseForm
    {
        private readonly Panel pnlMain = new Panel();
        private readonly ListView lvUsers = new ListView();
        private readonly FlowLayoutPanel pnlImageCode = new FlowLayoutPanel();
        private readonly Dictionary<SiteUserInfo, ListViewItem> _items = new Dictionary<SiteUserInfo, ListViewItem>();
        private readonly Dictionary<SiteUserInfo, ImageCodePanel> _rows = new Dictionary<SiteUserInfo, ImageCodePanel>();
        private readonly List<SiteUserInfo> _logging = new List<SiteUserInfo>();

        /// <summary>界面线程上的控件（主窗口），后台线程的结果交给它显示。</summary>
        public Control InvokeControl { get; set; }

        public AutoLoginForm()
        {
            pnlMain.Name = "pnlMain";
            pnlMain.Dock = DockStyle.Fill;
            Panel pnlTop = new Panel();
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Height = 34;
            Button btnLogin = new Button();
            btnLogin.Text = "重新登录";
            btnLogin.SetBounds(6, 5, 90, 25);
            btnLogin.Click += delegate { Initial(); };
            Button btnAccount = new Button();
            btnAccount.Text = "网站账号管理";
            btnAccount.SetBounds(102, 5, 110, 25);
            btnAccount.Click += delegate
            {
                ShowPostDataDetail.GotoEditMyAccount();
                Initial();
            };
            pnlTop.Controls.Add(btnLogin);
            pnlTop.Controls.Add(btnAccount);
            lvUsers.Dock = DockStyle.Fill;
            lvUsers.View = View.Details;
            lvUsers.FullRowSelect = true;
            lvUsers.Columns.Add("网站", 180);
            lvUsers.Columns.Add("账号", 160);
            lvUsers.Columns.Add("状态", 360);
            pnlImageCode.Dock = DockStyle.Bottom;
            pnlImageCode.Height = 150;
            pnlImageCode.AutoScroll = true;
            pnlImageCode.FlowDirection = FlowDirection.TopDown;
            pnlImageCode.WrapContents = false;
            pnlMain.Controls.Add(lvUsers);
            pnlMain.Controls.Add(pnlImageCode);
            pnlMain.Controls.Add(pnlTop);
            this.Controls.Add(pnlMain);
            this.ClientSize = new Size(760, 460);
            this.Text = "网站自动登录";
        }

        /// <summary>
        /// 列出全部网站账号，登录还没有在登录的账号。
        /// </summary>
        public void Initial()
        {
            lvUsers.Items.Clear();
            _items.Clear();
            foreach (PostWebSite site in PostWebSiteManager.Instance.WebSiteList)
            {
                foreach (SiteUserInfo user in site.Users)
                {
                    ListViewItem item = new ListViewItem(new string[] { site.SiteName, user.UserName, "等待登录" });
                    lvUsers.Items.Add(item);
                    _items[user] = item;
                    lock (_logging)
                    {
                        if (_logging.Contains(user))
                        {
                            item.SubItems[2].Text = "正在登录...";
                            continue;
                        }
                        _logging.Add(user);
                    }
                    SiteUserInfo account = user;
                    PostThreadManager.Instace.GetUseThread(delegate { Login(account); }, account);
                }
            }
            if (_items.Count == 0)
            {
                lvUsers.Items.Add(new ListViewItem(new string[] { string.Empty, string.Empty, "还没有网站账号，请先在“网站账号管理”中添加" }));
            }
        }

        private void Login(SiteUserInfo user)
        {
            string message;
            bool ok = false;
            try
            {
                SetStatus(user, "正在登录...");
                ok = PostHouseDataManager.Instance.Login(user, delegate(InputImageCodeArgs args)
                {
                    OnUi(new AddImageCodeRowDelegate(AddImageCodeRow), new SiteUserInfoStatusObject(args), user);
                }, out message);
            }
            catch (Exception ex)
            {
                LogManager.Error("AutoLoginForm.Login " + user.SiteName + " " + user.UserName, ex);
                message = ex.Message;
            }
            finally
            {
                lock (_logging)
                {
                    _logging.Remove(user);
                }
            }
            OnUi(new RemoveLoginErrorRow(RemoveImageCodeRow), user);
            SetStatus(user, ok ? "登录成功" : "登录失败：" + message);
        }

        private void AddImageCodeRow(SiteUserInfoStatusObject obj, SiteUserInfo siteUser)
        {
            RemoveImageCodeRow(siteUser);
            string site = siteUser.WebSite == null ? siteUser.SiteName : siteUser.WebSite.SiteName;
            ImageCodePanel row = new ImageCodePanel(obj.ImageCodeArgs, site + "：" + siteUser.UserName);
            row.Accepted += delegate { RemoveImageCodeRow(siteUser); };
            _rows[siteUser] = row;
            pnlImageCode.Controls.Add(row);
            SetStatus(siteUser, "请在下方输入验证码");
        }

        private void RemoveImageCodeRow(SiteUserInfo siteUser)
        {
            ImageCodePanel row;
            if (_rows.TryGetValue(siteUser, out row))
            {
                _rows.Remove(siteUser);
                pnlImageCode.Controls.Remove(row);
                row.Dispose();
            }
        }

        private void SetStatus(SiteUserInfo user, string text)
        {
            OnUi(new MethodInvoker(delegate
            {
                ListViewItem item;
                if (_items.TryGetValue(user, out item))
                {
                    item.SubItems[2].Text = text;
                }
            }));
        }

        /// <summary>在界面线程上运行（后台线程上调用时交给 InvokeControl 或本窗体的面板）。</summary>
        private void OnUi(Delegate action, params object[] args)
        {
            Control control = InvokeControl != null && InvokeControl.IsHandleCreated ? InvokeControl : pnlMain;
            if (control.InvokeRequired)
            {
                control.BeginInvoke(action, args);
            }
            else
            {
                action.DynamicInvoke(args);
            }
        }
    }
}
