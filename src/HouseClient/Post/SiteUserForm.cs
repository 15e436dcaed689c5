using System;
using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 网站账号管理：列出各发布网站上的账号，添加（同网站同名则改密码）和删除账号，存入 PostWebSiteManager。
    /// </summary>
    public class SiteUserForm : BaseForm
    {
        private readonly ComboBox cboSite = new ComboBox();
        private readonly TextBox txtUserName = new TextBox();
        private readonly TextBox txtPassword = new TextBox();
        private readonly CheckBox chkSms = new CheckBox();
        private readonly ListView lvUsers = new ListView();

        public SiteUserForm()
        {
            Label lblSite = new Label();
            lblSite.Text = "网站：";
            lblSite.SetBounds(10, 14, 50, 20);
            cboSite.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSite.SetBounds(60, 10, 200, 23);
            cboSite.DisplayMember = "SiteName";
            foreach (PostWebSite site in PostWebSiteManager.Instance.WebSiteList)
            {
                cboSite.Items.Add(site);
            }
            if (cboSite.Items.Count > 0)
            {
                cboSite.SelectedIndex = 0;
            }
            Label lblUser = new Label();
            lblUser.Text = "账号：";
            lblUser.SetBounds(270, 14, 50, 20);
            txtUserName.SetBounds(320, 10, 130, 23);
            Label lblPassword = new Label();
            lblPassword.Text = "密码：";
            lblPassword.SetBounds(460, 14, 50, 20);
            txtPassword.SetBounds(510, 10, 120, 23);
            txtPassword.UseSystemPasswordChar = true;
            chkSms.Text = "短信验证码登录";
            chkSms.SetBounds(60, 40, 140, 22);
            Button btnAdd = new Button();
            btnAdd.Text = "添加";
            btnAdd.SetBounds(640, 9, 70, 25);
            btnAdd.Click += new EventHandler(btnAdd_Click);
            Button btnDelete = new Button();
            btnDelete.Text = "删除";
            btnDelete.SetBounds(640, 40, 70, 25);
            btnDelete.Click += new EventHandler(btnDelete_Click);
            lvUsers.SetBounds(10, 72, 700, 300);
            lvUsers.View = View.Details;
            lvUsers.FullRowSelect = true;
            lvUsers.MultiSelect = false;
            lvUsers.Columns.Add("网站", 260);
            lvUsers.Columns.Add("账号", 220);
            lvUsers.Columns.Add("登录方式", 120);
            this.Controls.AddRange(new Control[] { lblSite, cboSite, lblUser, txtUserName, lblPassword, txtPassword, chkSms, btnAdd, btnDelete, lvUsers });
            this.ClientSize = new Size(720, 384);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "网站账号管理";
            BindUsers();
        }

        private void BindUsers()
        {
            lvUsers.Items.Clear();
            foreach (PostWebSite site in PostWebSiteManager.Instance.WebSiteList)
            {
                foreach (SiteUserInfo user in site.Users)
                {
                    ListViewItem item = new ListViewItem(new string[] { site.SiteName, user.UserName, user.IsSmsModel ? "短信验证码" : "密码" });
                    item.Tag = user;
                    lvUsers.Items.Add(item);
                }
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            PostWebSite site = cboSite.SelectedItem as PostWebSite;
            string userName = txtUserName.Text.Trim();
            if (site == null)
            {
                ShowError("请选择网站", cboSite);
                return;
            }
            if (userName.Length == 0)
            {
                ShowErrorEx("请输入账号", txtUserName);
                return;
            }
            if (txtPassword.Text.Length == 0 && !chkSms.Checked)
            {
                ShowErrorEx("请输入密码", txtPassword);
                return;
            }
            PostWebSiteManager.Instance.AddUser(site, userName, txtPassword.Text, chkSms.Checked ? 2 : 0);
            txtUserName.Clear();
            txtPassword.Clear();
            BindUsers();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lvUsers.SelectedItems.Count == 0)
            {
                ShowError("请选择要删除的账号", lvUsers);
                return;
            }
            SiteUserInfo user = (SiteUserInfo)lvUsers.SelectedItems[0].Tag;
            if (ShowConfirm("确定删除 " + user.WebSite.SiteName + " 的账号 " + user.UserName + " 吗？") == DialogResult.Yes)
            {
                PostWebSiteManager.Instance.RemoveUser(user);
                BindUsers();
            }
        }
    }
}
