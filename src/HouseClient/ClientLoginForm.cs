using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using HouseCommon;
using Partner.Common;

namespace HouseClient
{
    /// <summary>
    /// 登录窗口：向登录服务验证用户名和密码，登录后保持在线并打开主窗口；
    /// 主窗口锁屏时用它解锁，托盘退出时用它验证后退出
    /// </summary>
    public class ClientLoginForm : Form
    {
        private const string LoginUrl = "Handler/LoginHandler.ashx";
        private const int KeepAliveMinutes = 5;

        private TextBox txtUserName;
        private TextBox txtPassword;
        private CheckBox chkRemember;
        private Button btnLogin;
        private Label lblMessage;
        private System.Threading.Timer _keepAliveTimer = null;

        /// <summary>
        /// 验证通过后退出程序(托盘菜单"退出")，而不是解锁
        /// </summary>
        public bool IsLoginExit = false;

        /// <summary>
        /// 为false时关闭窗口不退出程序(注销)：窗口回到登录状态
        /// </summary>
        public bool IsClose = true;

        /// <summary>
        /// 锁屏时隐藏的主窗口，解锁后重新显示
        /// </summary>
        public Form RootForm = null;

        /// <summary>
        /// 登录时服务器下发的系统通知
        /// </summary>
        public List<string> SystemNotify = new List<string>();

        /// <summary>
        /// 登录时服务器下发的分享信息
        /// </summary>
        public string GetShareInfo = string.Empty;

        public ClientLoginForm()
        {
            Label lblUserName = new Label();
            lblUserName.Text = "用户名：";
            lblUserName.SetBounds(40, 40, 70, 20);
            txtUserName = new TextBox();
            txtUserName.Name = "txtUserName";
            txtUserName.SetBounds(110, 37, 200, 23);
            Label lblPassword = new Label();
            lblPassword.Text = "密  码：";
            lblPassword.SetBounds(40, 75, 70, 20);
            txtPassword = new TextBox();
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '*';
            txtPassword.SetBounds(110, 72, 200, 23);
            chkRemember = new CheckBox();
            chkRemember.Text = "记住密码";
            chkRemember.SetBounds(110, 102, 120, 22);
            btnLogin = new Button();
            btnLogin.Name = "btnLogin";
            btnLogin.Text = "登录";
            btnLogin.SetBounds(110, 132, 90, 28);
            btnLogin.Click += new EventHandler(btnLogin_Click);
            Button btnExit = new Button();
            btnExit.Text = "退出";
            btnExit.SetBounds(220, 132, 90, 28);
            btnExit.Click += new EventHandler(btnExit_Click);
            lblMessage = new Label();
            lblMessage.Name = "lblMessage";
            lblMessage.ForeColor = Color.Red;
            lblMessage.SetBounds(40, 172, 280, 20);
            this.Controls.AddRange(new Control[] { lblUserName, txtUserName, lblPassword, txtPassword, chkRemember, btnLogin, btnExit, lblMessage });
            this.AcceptButton = btnLogin;
            this.ClientSize = new Size(360, 205);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "房源管理 - 用户登录";
            this.FormClosing += new FormClosingEventHandler(ClientLoginForm_FormClosing);
            LoadRemembered();
        }

        /// <summary>
        /// 记住的用户名和密码(密码用PwdHelper加密)
        /// </summary>
        private static string RememberPath
        {
            get { return Path.Combine(CityManager.ZalvavanPath, "loginuser.txt"); }
        }

        private void LoadRemembered()
        {
            try
            {
                if (File.Exists(RememberPath))
                {
                    string[] lines = File.ReadAllLines(RememberPath, Encoding.UTF8);
                    txtUserName.Text = lines[0];
                    if (lines.Length > 1 && lines[0].Length > 0)
                    {
                        txtPassword.Text = PwdHelper.Unche(lines[1], lines[0]);
                        chkRemember.Checked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("ClientLoginForm.LoadRemembered", ex);
            }
        }

        private void SaveRemembered(string userName, string password)
        {
            try
            {
                string text = chkRemember.Checked ? userName + "\n" + PwdHelper.Encrypt(password, userName) : userName;
                File.WriteAllText(RememberPath, text, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                LogManager.Error("ClientLoginForm.SaveRemembered", ex);
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            string userName = txtUserName.Text.Trim();
            string password = txtPassword.Text;
            if (userName.Length == 0)
            {
                ShowMessage("请输入用户名");
                return;
            }
            if (password.Length == 0)
            {
                ShowMessage("请输入密码");
                return;
            }
            ShowMessage("正在登录……");
            this.Cursor = Cursors.WaitCursor;
            HashtableConvert result = null;
            try
            {
                Dictionary<string, string> dicParams = new Dictionary<string, string>();
                dicParams["o"] = "login";
                dicParams["u"] = userName;
                dicParams["p"] = password;
                result = Request(dicParams);
            }
            catch (Exception ex)
            {
                LogManager.Error("ClientLoginForm.Login", ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            if (result == null)
            {
                ShowMessage("无法连接服务器，请检查网络后重试");
                return;
            }
            if (result.GetInt("Code") != 0)
            {
                ShowMessage(StringResource.LoginErrorUser);
                return;
            }
            ShowMessage(string.Empty);
            SaveRemembered(userName, password);
            if (RootForm != null)
            {
                Unlock();
                return;
            }
            HouseGlobal.SrvDateTime = result.GetDateTime("SrvDateTime");
            HouseGlobal.En = result.GetInt("En");
            HouseGlobal.Et = result.GetString("Et");
            HouseGlobal.HasAgentInUserArea = result.GetBool("HasAgentInUserArea");
            HouseGlobal.ServerIps = ToStrings(result.HTable["ServerIps"]).ToArray();
            SystemNotify = ToStrings(result.HTable["SystemNotify"]);
            GetShareInfo = result.GetString("ShareInfo");
            LoginUser user = ToUser(new HashtableConvert(result.HTable["User"] as Hashtable));
            user.Password = password;
            StartKeepAlive();
            ShowMainForm(user);
        }

        /// <summary>
        /// 向登录服务发请求(登录地址按AgentHelper的顺序选择)，返回应答；没有应答时返回null
        /// </summary>
        private static HashtableConvert Request(Dictionary<string, string> dicParams)
        {
            string body = AgentHelper.GetBody(LoginUrl, LoginUrl, dicParams);
            if (string.IsNullOrEmpty(body))
            {
                return null;
            }
            return new HashtableConvert(JSON.JsonDecode(body) as Hashtable);
        }

        private static List<string> ToStrings(object list)
        {
            List<string> ret = new List<string>();
            if (list is ArrayList)
            {
                foreach (object item in (ArrayList)list)
                {
                    ret.Add(Convert.ToString(item));
                }
            }
            return ret;
        }

        private static LoginUser ToUser(HashtableConvert ht)
        {
            LoginUser user = new LoginUser();
            user.UserId = ht.GetInt("UserId");
            user.UserName = ht.GetString("UserName");
            user.DisplayName = ht.GetString("DisplayName");
            user.MobileNO = ht.GetString("MobileNO");
            user.City = ht.GetString("City");
            user.CityArea = ht.GetString("CityArea");
            user.StoreName = ht.GetString("StoreName");
            user.CompanyName = ht.GetString("CompanyName");
            user.IsCompanyUser = ht.GetBool("IsCompanyUser");
            user.SaveModel = (HouseSaveMode)ht.GetInt("SaveModel");
            user.RegisterTime = ht.GetDateTime("RegisterTime");
            user.PostVipDate = ht.GetDateTime("PostVipDate");
            user.ServiceEndDate = ht.GetDateTime("ServiceEndDate");
            user.ServerId = ht.GetInt("ServerId");
            user.RentedVersion = ht.GetDateTime("RentedVersion");
            return user;
        }

        /// <summary>
        /// 登录成功后打开主窗口
        /// </summary>
        private void ShowMainForm(LoginUser user)
        {
            HouseGlobal.CurrentUser = user;
            new MainForm(this).Show();
        }

        private void ShowMessage(string msg)
        {
            lblMessage.Text = msg;
            lblMessage.Refresh();
        }

        /// <summary>
        /// 每隔几分钟告诉登录服务本用户在线，并校正服务器时间
        /// </summary>
        private void StartKeepAlive()
        {
            StopKeepAlive();
            _keepAliveTimer = new System.Threading.Timer(KeepAlive, null, KeepAliveMinutes * 60000, KeepAliveMinutes * 60000);
        }

        private void KeepAlive(object state)
        {
            try
            {
                Dictionary<string, string> dicParams = new Dictionary<string, string>();
                dicParams["o"] = "keepalive";
                dicParams["u"] = HouseGlobal.CurrentUser.UserName;
                HashtableConvert result = Request(dicParams);
                if (result != null && result.GetInt("Code") == 0)
                {
                    HouseGlobal.SrvDateTime = result.GetDateTime("SrvDateTime");
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("ClientLoginForm.KeepAlive", ex);
            }
        }

        public void StopKeepAlive()
        {
            if (_keepAliveTimer != null)
            {
                _keepAliveTimer.Dispose();
                _keepAliveTimer = null;
            }
        }

        /// <summary>
        /// 锁屏：只能用当前用户的密码解锁
        /// </summary>
        public void Lock()
        {
            txtUserName.Text = HouseGlobal.CurrentUser.UserName;
            txtUserName.ReadOnly = true;
            btnLogin.Text = "解锁";
            this.Text = "房源管理 - 已锁定";
        }

        private void Unlock()
        {
            if (IsLoginExit)
            {
                Program.Exit();
                return;
            }
            txtUserName.ReadOnly = false;
            btnLogin.Text = "登录";
            this.Text = "房源管理 - 用户登录";
            RootForm.ShowInTaskbar = true;
            RootForm.Visible = true;
            RootForm = null;
            this.Visible = false;
        }

        public void ClearPassword()
        {
            txtPassword.Text = string.Empty;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ClientLoginForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!IsClose)
            {
                // 注销：回到登录状态
                e.Cancel = true;
                IsClose = true;
                RootForm = null;
                txtUserName.ReadOnly = false;
                btnLogin.Text = "登录";
                this.Text = "房源管理 - 用户登录";
                ClearPassword();
                this.Visible = true;
                return;
            }
            StopKeepAlive();
        }
    }
}
