using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HouseClient.DravoRa;
using HouseClient.WebInfoExtracter.UI;
using HouseCommon;

namespace HouseClient
{
    /// <summary>
    /// 菜单命令中主窗口自己的部分：发布前选网站和账号、发布队列、云端下载图片，
    /// 以及打开其它功能的入口
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// 选择要发布（刷新、删除）的网站和账号
        /// </summary>
        private SelectPostSite CreateSelectPostDialog(PostAction action)
        {
            SelectPostSite frm = new SelectPostSite(action);
            frm.Icon = this.Icon;
            frm.ShowDialog();
            return frm;
        }

        /// <summary>
        /// 每个网站取所选序号的账号；序号不在账号列表中的网站不取
        /// </summary>
        private List<SiteUserInfo> GetSiteUserListByPostUser(List<PostWebSite> sites, List<int> accountIndexes)
        {
            return SelectPostSite.GetSiteUsers(sites, accountIndexes);
        }

        private void DoPost()
        {
            PostHouseDataManager manager = PostHouseDataManager.Instance;
            if (manager.UserInputImageCode == null)
            {
                manager.UserInputImageCode = args => ImageCodeForm.Ask(this, args);
                manager.ItemCompleted = (user, house, status) => this.BeginInvoke(new MethodInvoker(delegate
                {
                    ShowTip(user.WebSite.SiteName + "：" + house.Title + (status.IsSuccess ? " 完成" : " 失败：" + status.Message));
                }));
            }
            manager.DoPost();
        }

        /// <summary>
        /// 选中的房源在所选网站上刷新
        /// </summary>
        private void RefreshWebSiteHouse()
        {
            List<HouseData> list = CurSelectList;
            if (list.Count == 0)
            {
                ShowTip("请选择要 [刷新] 的房源");
                return;
            }
            SelectPostSite dlg = CreateSelectPostDialog(PostAction.刷新);
            if (dlg.IsSave)
            {
                List<SiteUserInfo> users = GetSiteUserListByPostUser(dlg.SelectSiteList, dlg.SelectedAccountsIndex);
                foreach (DateTime time in PostHouseDataManager.Instance.GetRefreshTimes())
                {
                    PostHouseDataManager.Instance.AddRefreshInfo(users, list, time);
                }
                DoPost();
                ShowTip("正在刷新，请等待...");
            }
        }

        /// <summary>
        /// 选中的房源从所选网站上删除
        /// </summary>
        private void DeleteWebSiteHouse()
        {
            List<HouseData> list = CurSelectList;
            if (list.Count == 0)
            {
                ShowTip("请选择要 [删除] 的房源");
                return;
            }
            SelectPostSite dlg = CreateSelectPostDialog(PostAction.删除);
            if (dlg.IsSave)
            {
                PostHouseDataManager.Instance.AddDeleteInfo(GetSiteUserListByPostUser(dlg.SelectSiteList, dlg.SelectedAccountsIndex), list);
                DoPost();
                ShowTip("正在删除，请等待...");
            }
        }

        /// <summary>
        /// 下载房源图片（没有房源自己的下载方法时），失败返回null
        /// </summary>
        private Image DownloadImageData(HouseImage img, HouseData data, string siteName)
        {
            try
            {
                if (this.downloadProxy == null)
                {
                    this.downloadProxy = new HousePostData(new HttpClient());
                }
                byte[] bytes = this.downloadProxy.GetResponseBody(img.Image, data.CurrentUrl, null);
                if (bytes == null || bytes.Length == 0)
                {
                    return null;
                }
                return Image.FromStream(new MemoryStream(bytes));
            }
            catch (Exception ex)
            {
                LogManager.Error("MainForm.DownloadImageData " + img.Image, ex);
                return null;
            }
        }

        /// <summary>
        /// 存储方式：本地或网络（网盘）
        /// </summary>
        private void ShowSaveMode()
        {
            string mode = HouseGlobal.CurrentUser.SaveModel == HouseSaveMode.Local ? "本地存储" : "网络存储";
            MessageBox.Show(this, "当前房源存储方式：" + mode, "存储设置", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ShowPostDetail()
        {
            List<HouseData> list = CurSelectList;
            if (list.Count == 0)
            {
                ShowTip("请选择要查看发布详情的房源");
                return;
            }
            ShowPostDataDetail.ShowDetail(this, list[0]);
        }

        private void AddCustomerManage()
        {
            ShowStoreMenu("Customer", "button_CustomerManage_ToHire");
        }

        private void AddCoohouse()
        {
            ShowNotOpen("合作房源");
        }

        private void ShowStoresHouseDataForm()
        {
            ShowStoreMenu("House", "button_SellManage");
        }

        /// <summary>
        /// 在门店页（没有打开时同"我的门店"先选门店）中点击菜单；门店页异步加载，
        /// 菜单出来后再点，最多等一分钟
        /// </summary>
        private void ShowStoreMenu(string g1Id, string g2Id)
        {
            Evsaria.House.Erp.CompanyPageForm page = FindStorePage();
            if (page == null)
            {
                MenuClicked(new HouseMenuItem { Key = "MyStore" });
                page = FindStorePage();
            }
            if (page == null)
            {
                return;
            }
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            DateTime end = DateTime.Now.AddMinutes(1);
            timer.Interval = 200;
            timer.Tick += delegate
            {
                bool loaded = page.PanelMain.Controls.Find(g1Id, true).Length > 0;
                if (loaded || page.PanelMain.IsDisposed || DateTime.Now > end)
                {
                    timer.Dispose();
                    if (loaded && !page.PanelMain.IsDisposed)
                    {
                        page.MenuClick(g1Id, g2Id);
                    }
                }
            };
            timer.Start();
        }

        private Evsaria.House.Erp.CompanyPageForm FindStorePage()
        {
            foreach (TabPage tab in mainTab.TabPages)
            {
                if (tab.Tag is Evsaria.House.Erp.CompanyPageForm)
                {
                    mainTab.SelectedTab = tab;
                    return (Evsaria.House.Erp.CompanyPageForm)tab.Tag;
                }
            }
            return null;
        }

        private void ShowImportWebsiteHouseForm()
        {
            ImportWebsiteHouseForm frm = new ImportWebsiteHouseForm();
            frm.Icon = this.Icon;
            frm.Show(this);
        }

        /// <summary>
        /// 抓取所选采集标签页中正在浏览的房源页
        /// </summary>
        private void GetCurrentData()
        {
            WebInfoExtracter.UI.Collection.HouseListPageForm page = mainTab.SelectedTab == null ? null : mainTab.SelectedTab.Tag as WebInfoExtracter.UI.Collection.HouseListPageForm;
            if (page == null || page.Browser == null)
            {
                ShowTip("请先在采集标签页中打开要获取的房源");
                return;
            }
            System.Text.RegularExpressions.Regex reg = null;
            if (!page.WebSiteUrl.WebSite.CheckIsRightUrl(page.Browser.Url, page.WebSiteUrl.WebSiteType, ref reg))
            {
                ShowTip("当前页面不是房源详细页，请打开房源后再获取");
                return;
            }
            CaptureHouse(page.WebSiteUrl.WebSite.EnName, page.Browser);
        }

        /// <summary>
        /// 共享房源：别人存在云端的房源的页面，选中的房源可导入到自己的房源中（AddCouldCtls）
        /// </summary>
        private void ViewShareHouse()
        {
            DddWebbrowserBlankForm view = new DddWebbrowserBlankForm(CouldHelper.GetRequestUrl(StringResource.ServerHost + "Handler/ShareHouse.aspx"));
            view.Text = "共享房源";
            view.Icon = this.Icon;
            view.Browser.DocumentCompletedHandler = delegate { AddCouldCtls(view); };
            view.Show(this);
        }

        /// <summary>
        /// 打开的界面不在本程序中的命令
        /// </summary>
        private void ShowNotOpen(string name)
        {
            ShowTip("[" + name + "] 暂未开通");
        }
    }
}
