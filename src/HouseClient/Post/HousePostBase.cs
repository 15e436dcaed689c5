using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using HouseCommon;

namespace HouseClient
{
    /// <summary>
    /// 一个发布网站的账号会话：各网站的发布类继承它，实现登录（LoginProc）和发布（PostHouseData），
    /// 按需实现刷新、删除和验证码。
    /// 登录：Login 调 LoginProc；要验证码时发布类调 UserInputImageCode，界面把用户输入的验证码交给
    /// InputImageCodeCallback；最后发布类调 LoginCallback(是否成功, 提示)。
    /// 发布、刷新、删除一条房源：BeginPost/BeginRefresh/BeginDelete 调发布类的方法，发布类最后调且只调一次
    /// ItemPostStop（结果）、PostNext（失败，原因）或 DoNext（网站没有响应），结果交给开始时给的回调；
    /// 之后再调的不算。
    /// </summary>
    public abstract class HousePostBase
    {
        public const string NoResponseMessage = "请确认网络连接是否正确，并且检查服务是否打开";

        private readonly object _sync = new object();
        private Action<bool, string> _loginCallback;
        private Action<bool, string> _loginOnce;
        private Action<HousePostStatus> _itemDone;
        private Action<string> _yzmCallback;
        private bool _inLogin;
        private string _cityId;

        /// <summary>已登录。</summary>
        protected bool _isLogin;
        protected Random _ran = new Random();
        /// <summary>网页里 ajax 请求带的头。</summary>
        protected Dictionary<string, string> innerAjaxHeader = new Dictionary<string, string>();
        /// <summary>等待验证码结果的界面回调：false 时界面让用户重输，true 时关掉验证码框。</summary>
        protected Action<bool, string> InputImageCodeCallbackHandler;
        /// <summary>验证码识别库文件名（本程序不识别验证码，验证码总由用户输入）。</summary>
        protected string YzmFileName;

        /// <summary>网站要求输入验证码时调用，由界面设置。</summary>
        public Action<InputImageCodeArgs> UserInputImageCode;

        protected HousePostBase(Encoding encoding)
        {
            PostHelper = new HousePostData(encoding, new HttpClient());
            innerAjaxHeader["X-Requested-With"] = "XMLHttpRequest";
            innerAjaxHeader["Accept"] = "application/json, text/javascript, */*; q=0.01";
            CurUrl = string.Empty;
        }

        #region 状态

        public HousePostData PostHelper { get; set; }

        public HouseData CurrentHouseData { get; set; }

        /// <summary>当前页面地址（各发布类自己设置）。</summary>
        public string CurUrl { get; set; }

        public SiteUserInfo CurrentSiteUser { get; set; }

        /// <summary>当前房源在网站上的编号（刷新、删除用）。</summary>
        public string CurDataRefId { get; set; }

        /// <summary>发布网站。</summary>
        public PostWebSite WebSite
        {
            get { return CurrentSiteUser == null ? null : CurrentSiteUser.WebSite; }
        }

        /// <summary>
        /// 网站上的城市代码：没有设置时取城市配置中该网站的城市代码，再没有时取城市拼音首字母。
        /// </summary>
        public string CityId
        {
            get
            {
                if (_cityId == null && HouseGlobal.CurrentUser != null)
                {
                    string py = null;
                    string siteName = CurrentSiteUser == null ? null : CurrentSiteUser.SiteName;
                    if (siteName == null || !CityManager.Instance.CheckSite(siteName, HouseGlobal.CurrentUser.City, out py))
                    {
                        CityItem city = CityManager.Instance.GetCityItem(HouseGlobal.CurrentUser.City);
                        py = city == null ? null : city.PyHead;
                    }
                    return py ?? string.Empty;
                }
                return _cityId ?? string.Empty;
            }
            set { _cityId = value; }
        }

        /// <summary>本程序用户的手机号。</summary>
        public string MobileNo
        {
            get { return HouseGlobal.CurrentUser == null ? string.Empty : HouseGlobal.CurrentUser.MobileNO; }
        }

        /// <summary>本程序用户的名字，发布时作联系人。</summary>
        public string DisplayName
        {
            get { return HouseGlobal.CurrentUser == null ? string.Empty : HouseGlobal.CurrentUser.DisplayName; }
        }

        /// <summary>试用用户：VIP 未开通或已到期。</summary>
        public bool IsFreeUser
        {
            get { return HouseGlobal.CurrentUser == null || HouseGlobal.CurrentUser.PostVipDate < HouseGlobal.SrvDateTime; }
        }

        public bool IsLogin
        {
            get { return _isLogin; }
        }

        /// <summary>这个网站可以用短信验证码登录。</summary>
        public bool EnabledSmsLogin { get; set; }

        /// <summary>这次用短信验证码登录。</summary>
        public bool UseSmsLogin { get; set; }

        /// <summary>先试的登录地址。</summary>
        public string TryLoginUrl { get; set; }

        /// <summary>界面控件，BeginInvoke 在它的线程上运行。</summary>
        public Control InvokeControl { get; set; }

        /// <summary>房源描述（HTML）：发布设置中的开头内容 + 房源描述 + 结尾内容。</summary>
        protected string Content
        {
            get
            {
                string content = CurrentHouseData == null ? string.Empty : CurrentHouseData.Content;
                PostEnableSiteManage setting = PostEnableSiteManage.Instance;
                return setting.TopContent + content + setting.BottomContent;
            }
        }

        /// <summary>房源描述的纯文本。</summary>
        protected string ContentText
        {
            get { return HouseHelper.Instance.GetInnerText(Content).Trim(); }
        }

        #endregion

        #region 登录

        /// <summary>
        /// 登录结果：发布类登录完成时调用。设置的方法和 Login 给的回调都会收到结果。
        /// </summary>
        public Action<bool, string> LoginCallback
        {
            get { return OnLogin; }
            set { _loginCallback = value; }
        }

        private void OnLogin(bool isLogin, string msg)
        {
            Action<bool, string> once;
            lock (_sync)
            {
                _isLogin = isLogin;
                _inLogin = false;
                once = _loginOnce;
                _loginOnce = null;
            }
            Action<bool, string> callback = _loginCallback;
            if (callback != null)
            {
                callback(isLogin, msg);
            }
            if (once != null)
            {
                once(isLogin, msg);
            }
        }

        /// <summary>
        /// 用该账号登录：在调用的线程上运行 LoginProc；结果交给 callback（要验证码时结果要等用户输入之后才到）。
        /// </summary>
        public void Login(string userName, string password, Action<bool, string> callback)
        {
            if (CurrentSiteUser == null)
            {
                CurrentSiteUser = new SiteUserInfo();
            }
            CurrentSiteUser.UserName = userName;
            CurrentSiteUser.Password = password;
            lock (_sync)
            {
                _isLogin = false;
                _inLogin = true;
                _loginOnce = callback;
            }
            try
            {
                LoginProc();
            }
            catch (Exception ex)
            {
                LogManager.Error(GetType().Name + ".Login", ex);
                CloseImageCode();
                LoginCallback(false, ex.Message);
            }
        }

        protected abstract void LoginProc();

        /// <summary>
        /// 登录是否仍有效（Cookie 还在）；没有实现的网站以登录过为准。
        /// </summary>
        public virtual bool CheckLogin()
        {
            return _isLogin;
        }

        /// <summary>
        /// 打开 url，页面中有 text 时算已登录。
        /// </summary>
        protected bool CheckLogin(string url, string text)
        {
            string body = PostHelper.DownloadString(url);
            bool ok = !string.IsNullOrEmpty(body) && body.Contains(text);
            _isLogin = ok;
            return ok;
        }

        /// <summary>
        /// 试用用户只能登录手机号与本程序用户手机号相同的网站账号。
        /// </summary>
        protected bool CheckMobileNo(string mobile)
        {
            return !string.IsNullOrEmpty(mobile) && mobile.Trim() == MobileNo;
        }

        #endregion

        #region 验证码

        /// <summary>
        /// 用户输入了验证码。发布类按自己的步骤（登录或发布）提交；callback(false, 提示) 让用户重输，
        /// callback(true, …) 关掉验证码框。
        /// </summary>
        public virtual void InputImageCodeCallback(string imageCode, Action<bool, string> callback)
        {
            InputImageCodeCallbackHandler = callback;
            Action<string> next = _yzmCallback;
            _yzmCallback = null;
            if (next != null)
            {
                next(imageCode);
            }
        }

        /// <summary>重新取一张验证码图片。</summary>
        public virtual Image ReGetImageCode()
        {
            return null;
        }

        public virtual void ReGetImageCode(Action<Image> callback)
        {
            callback(ReGetImageCode());
        }

        /// <summary>发短信验证码（用短信登录的网站）。</summary>
        public virtual void GetSmsCode()
        {
        }

        /// <summary>
        /// 请用户输入验证码（图片取自 ReGetImageCode），输入的验证码交给 callback。
        /// </summary>
        protected void AutoYzmInfo(string hint, Action<string> callback)
        {
            _yzmCallback = callback;
            UserInputImageCode(new InputImageCodeArgs(this, ReGetImageCode(), hint));
        }

        private void CloseImageCode()
        {
            Action<bool, string> handler = InputImageCodeCallbackHandler;
            InputImageCodeCallbackHandler = null;
            if (handler != null)
            {
                handler(true, string.Empty);
            }
        }

        #endregion

        #region 发布、刷新、删除

        /// <summary>
        /// 发布一条房源，结果交给 done。
        /// </summary>
        public void BeginPost(HouseData data, Action<HousePostStatus> done)
        {
            RunItem(data, data == null ? null : data.RefreshId, done, PostHouseData);
        }

        /// <summary>
        /// 刷新网站上编号为 refId 的房源，结果交给 done。
        /// </summary>
        public void BeginRefresh(HouseData data, string refId, Action<HousePostStatus> done)
        {
            RunItem(data, refId, done, RefreshHouseData);
        }

        /// <summary>
        /// 删除网站上编号为 refId 的房源，结果交给 done。
        /// </summary>
        public void BeginDelete(HouseData data, string refId, Action<HousePostStatus> done)
        {
            RunItem(data, refId, done, DeleteHouseData);
        }

        private void RunItem(HouseData data, string refId, Action<HousePostStatus> done, Action step)
        {
            lock (_sync)
            {
                CurrentHouseData = data;
                CurDataRefId = refId;
                _itemDone = done;
            }
            try
            {
                step();
            }
            catch (Exception ex)
            {
                LogManager.Error(GetType().Name + "." + step.Method.Name, ex);
                CloseImageCode();
                PostNext(ex.Message);
            }
        }

        protected abstract void PostHouseData();

        /// <summary>刷新 CurDataRefId 那条房源；网站不支持时算失败。</summary>
        protected virtual void RefreshHouseData()
        {
            PostNext("该网站不支持刷新");
        }

        /// <summary>删除 CurDataRefId 那条房源。</summary>
        protected virtual void DeleteHouseData()
        {
            if (RemoteDeleteHouseData())
            {
                ItemPostStop(HousePostStatus.Create(true, "删除成功", CurDataRefId));
            }
            else
            {
                PostNext("该网站不支持删除");
            }
        }

        /// <summary>在网站上删除 CurDataRefId 那条房源，成功时返回 true。</summary>
        protected virtual bool RemoteDeleteHouseData()
        {
            return false;
        }

        /// <summary>
        /// 当前这条房源做完了，结果为 status。一条房源只算第一次的结果。
        /// </summary>
        protected void ItemPostStop(HousePostStatus status)
        {
            Action<HousePostStatus> done;
            lock (_sync)
            {
                done = _itemDone;
                _itemDone = null;
            }
            if (done != null)
            {
                done(status);
            }
        }

        /// <summary>当前这条房源没有发成功，原因为 msg，接着做下一条。</summary>
        protected void PostNext(string msg)
        {
            ItemPostStop(new HousePostStatus(false, string.IsNullOrEmpty(msg) ? StringResource.FormError : msg));
        }

        /// <summary>
        /// 网站没有响应：登录中时登录失败，否则当前这条房源失败，接着做下一条。
        /// </summary>
        protected void DoNext()
        {
            bool inLogin;
            lock (_sync)
            {
                inLogin = _inLogin;
            }
            if (inLogin)
            {
                CloseImageCode();
                LoginCallback(false, NoResponseMessage);
            }
            else
            {
                ItemPostStop(new HousePostStatus(false, NoResponseMessage));
            }
        }

        #endregion

        #region 工具

        /// <summary>把相对地址 url 按 baseUrl 转成绝对地址。</summary>
        public static string GetContextUrl(string baseUrl, string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return baseUrl;
            }
            Uri result;
            if (Uri.TryCreate(url, UriKind.Absolute, out result) && (result.Scheme == Uri.UriSchemeHttp || result.Scheme == Uri.UriSchemeHttps))
            {
                return result.AbsoluteUri;
            }
            Uri baseUri;
            if (Uri.TryCreate(baseUrl, UriKind.Absolute, out baseUri) && Uri.TryCreate(baseUri, System.Net.WebUtility.HtmlDecode(url), out result))
            {
                return result.AbsoluteUri;
            }
            return url;
        }

        /// <summary>
        /// 上传一张图片（multipart/form-data：form 中的字段加上文件字段 fileField），返回网站的回复。
        /// </summary>
        protected string UploadImage(HouseImage image, Dictionary<string, string> form, Dictionary<string, string> header, string url, string referer, string fileField, string contentType)
        {
            HousePostWebPage page = new HousePostWebPage();
            if (form != null)
            {
                foreach (KeyValuePair<string, string> item in form)
                {
                    page.AddField(new TextField(item.Key, item.Value));
                }
            }
            page.AddField(new FileTextField(null, image, fileField, contentType));
            string body = string.Empty;
            PostHelper.UploadData(url, referer, page, header, ref body);
            return body ?? string.Empty;
        }

        /// <summary>小写十六进制的 MD5（UTF-8）。</summary>
        protected string md5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                StringBuilder sb = new StringBuilder(32);
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>在界面线程上异步运行（没有界面控件时在线程池上）。</summary>
        protected void BeginInvoke(Action action)
        {
            Post(delegate { action(); });
        }

        protected void BeginInvoke(Action<string> action, string arg)
        {
            Post(delegate { action(arg); });
        }

        protected void BeginInvoke(Action<HousePostStatus> action, HousePostStatus arg)
        {
            Post(delegate { action(arg); });
        }

        private void Post(MethodInvoker work)
        {
            Control control = InvokeControl;
            if (control != null && control.IsHandleCreated)
            {
                control.BeginInvoke(work);
            }
            else
            {
                ThreadPool.QueueUserWorkItem(delegate { work(); });
            }
        }

        #endregion
    }
}
