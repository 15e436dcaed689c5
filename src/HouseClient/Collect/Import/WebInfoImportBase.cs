/*
 * Imports listings from a website one at a time. Import takes each pending item from ImportData,
 * downloads its page, lets the subclass parse it into HouseData and attaches a posting record. It
 * then hands the result to a shared static handler on a UI control. A semaphore with at most one
 * permit pauses the loop until ImportItemOver is called for the current item. ImportItemOver also
 * counts the item toward the daily limit and raises the per-item end callback.
 */
using System;
using System.Data;
using System.Collections.Generic;

using HouseClient.WebInfoExtracter;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace HouseClient.Collect.Import
{
    public abstract class WebInfoImportBase
    {
        protected HousePostBase _housePost;
        public ImportData ImportData;
        public string WebsiteKey;
        public SiteUserInfo CurrentSiteUser;

        public List<SpiderType> SpiderTypeList;

        public List<HouseDataSubType> SubTypeList;

        /// <summary>
        /// Defaults to UTF-8; the wirelesssfb download path replaces it from the response
        /// Content-Type, and the new value stays for later items.
        /// </summary>
        public Encoding Encoding;

        public List<SpreadInventoryEnum> SpreadInventoryList;

        public HousePostBase HousePost
        {
            get { return _housePost; }
            set { _housePost = value; }
        }

        /// <summary>
        /// Delegates to the full constructor with empty spider, subtype and spread/inventory lists.
        /// </summary>
        public WebInfoImportBase(string key)
            : this(key, new List<SpiderType>(), new List<HouseDataSubType>(), new List<SpreadInventoryEnum>())
        {
        }

        public WebInfoImportBase(string key, List<HouseDataSubType> subTypeList)
            : this(key, new List<SpiderType>(), subTypeList, new List<SpreadInventoryEnum>())
        {
        }

        /// <summary>
        /// Created with no permit and a maximum of one: Import adds the first permit, then each
        /// ImportItemOver adds the next, so one item is handled at a time.
        /// </summary>
        protected Semaphore _semaphore = new Semaphore(0, 1);

        public WebInfoImportBase(string key, List<SpiderType> spiderTypeList, List<HouseDataSubType> subTypeList, List<SpreadInventoryEnum> spreadInventoryList)
        {
            WebsiteKey = key;
            SpiderTypeList = spiderTypeList;
            SubTypeList = subTypeList;
            SpreadInventoryList = spreadInventoryList;
            Encoding = Encoding.UTF8;
            ImportData = new ImportData();
        }

        /// <summary>
        /// Import calls these callbacks directly, so they must be assigned before Import runs.
        /// </summary>
        public Action<Exception> ErrorHandler;
        public Action<ImportDataItem> GetNewViewDataHandler;
        public Action LoadViewDataOverHandler;

        public Action<ImportDataItem> ImportItemDataBeginHandler;
        public Action<bool, ImportDataItem> ImportItemDataEndHandler;

        /// <summary>
        /// Shared by every importer; Import passes each HouseData to it through Control.Invoke on
        /// DownloadImgAndSaveDBHandlerControl, so both must be set before Import.
        /// </summary>
        public static Action<HouseData, string, Action<HouseData>> DownloadImgAndSaveDBHandler = null;
        public static Control DownloadImgAndSaveDBHandlerControl = null;

        public Action ImportOverHandler;

        public virtual void LoadViewList()
        {
        }

        public virtual void Import()
        {
            try
            {
                // Gives the loop its first permit so the first WaitOne returns at once.
                _semaphore.Release();
                while (true)
                {
                    // From the second pass on, this blocks until ImportItemOver releases the
                    // permit for the previous item.
                    _semaphore.WaitOne();

                    // Checked before each item; reaching the limit throws to the outer catch, so
                    // ErrorHandler runs instead of ImportOverHandler. Example: with a limit of 20
                    // and 20 already imported today, no further item starts.
                    if (UserWebInfoImportConfig.TodayImportCount >= UserWebInfoImportConfig.EveryDayImportCount)
                        throw new Exception(string.Format("每天只能导入{0}条房源.请不要反复导入(删除)房源,避免浪费系统资源.", UserWebInfoImportConfig.EveryDayImportCount));

                    if (ImportData.TryImportNext())
                    {
                        try
                        {
                            ImportItemDataBeginHandler(ImportData.CurrImportItem);

                            // 下载页面
                            string _responseWriter = DownLoadHouseDataPage();

                            HouseData houseData = GetCurrentHouseData(ImportData.CurrImportItem.ViewData.Url, _responseWriter);

                            houseData.UserId = HouseGlobal.CurrentUser.UserId;
                            houseData.CurrentUrl = ImportData.CurrImportItem.ViewData.Url;
                            houseData.GetDataOther();

                            houseData.PostItem = GetHousePostItem(houseData);

                            // Control.Invoke runs the shared handler synchronously on the
                            // control's thread, passing ImportItemOver as its completion callback;
                            // the loop resumes only once that callback releases the semaphore.
                            DownloadImgAndSaveDBHandlerControl.Invoke(DownloadImgAndSaveDBHandler,
                                houseData, WebsiteKey, new Action<HouseData>(ImportItemOver));
                        }
                        catch (Exception ex)
                        {
                            RemindLogManager.Error("Import error", ex);
                            // A failed item is finished with null so the end handler reports
                            // failure and the permit is released; without this the next WaitOne
                            // would block for good.
                            ImportItemOver(null);
                        }
                    }
                    else
                    {
                        // TryImportNext returning false ends the run, after which
                        // ImportOverHandler is raised.
                        break;
                    }
                }

                ImportOverHandler();
            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
            }
        }

        protected abstract HouseData GetCurrentHouseData(string url, string html);

        protected virtual string GetRedirectUrl(string url, HttpClient client)
        {
            return url;
        }

        /// <summary>
        /// Default id is derived from WebsiteKey and the item's source URL; subclasses can override
        /// it.
        /// </summary>
        protected virtual string GetDataId(HouseData houseData)
        {
            return HouseIdHelper.GetHouseIdFromSourceUrl(WebsiteKey, houseData.CurrentUrl);
        }

        /// <summary>
        /// Picks the download path by WebsiteKey: soufun, wirelesssfb, or a plain HttpClient fetch
        /// for any other key.
        /// </summary>
        protected virtual string DownLoadHouseDataPage()
        {
            string _responseWriter = string.Empty;
            if (FFHelper.EqualsString(WebsiteKey, "soufun"))
            {
                HousePostData housePostData = new HousePostData(Encoding, new HttpClient());
                housePostData.BrowseModel.Redirect = false;
                _responseWriter = HttpClient.GetHTMLTCP(ImportData.CurrImportItem.ViewData.Url,
                    Encoding);

                string subUrl=string.Empty;
                if(CrawlHelper.TrySubString(_responseWriter,"Location: ","\n",ref subUrl))
                    _responseWriter = HttpClient.GetHTMLTCP(subUrl, Encoding);

                _responseWriter = housePostData.DownloadString(ImportData.CurrImportItem.ViewData.Url, "http://agent.fang.com/");
                // If the referer-based download yields nothing, the plain client fetch is used and
                // the item URL is updated through GetRedirectUrl.
                if (string.IsNullOrEmpty(_responseWriter))
                {
                    using (HttpClient client = new HttpClient(null, Encoding))
                    {
                        _responseWriter = client.DownloadString(ImportData.CurrImportItem.ViewData.Url);
                        ImportData.CurrImportItem.ViewData.Url = GetRedirectUrl(ImportData.CurrImportItem.ViewData.Url, client);
                    }
                }
            }
            else if (FFHelper.EqualsString(WebsiteKey, "wirelesssfb"))
            {
                HttpClient httpClient = new HttpClient();
                byte[] dataBuff = httpClient.DownloadData(ImportData.CurrImportItem.ViewData.Url);
                // The charset comes from the Content-Type header: UTF-8 if it mentions utf-8,
                // otherwise gb2312; the bytes are decoded only after that choice.
                if (FFHelper.ContainsString(httpClient.Response.ContentType, "utf-8"))
                    Encoding=Encoding.UTF8;
                else
                    Encoding = Encoding.GetEncoding("gb2312");
                _responseWriter = Encoding.GetString(dataBuff);
            }
            else
            {
                using (HttpClient client = new HttpClient(null, Encoding))
                {
                    _responseWriter = client.DownloadString(ImportData.CurrImportItem.ViewData.Url);
                    // Called inside the using block so an override can still read the client's
                    // state before it is disposed.
                    ImportData.CurrImportItem.ViewData.Url = GetRedirectUrl(ImportData.CurrImportItem.ViewData.Url, client);
                }
            }

            return _responseWriter;
        }
        
        public void ImportItemOver(HouseData houseData)
        {
            try
            {
                // The count also rises for failed items, and errors while saving are swallowed so
                // they cannot stop the loop.
                UserWebInfoImportConfig.TodayImportCount += 1;
                UserWebInfoImportConfig.SaveLastImport();
            }
            catch
            { }

            ImportData.CurrImportItem.HouseData = houseData;
            ImportItemDataEndHandler(houseData != null, ImportData.CurrImportItem);

            // Releasing last lets the waiting Import loop start the next item only after the
            // result and end callback are in place.
            _semaphore.Release();
        }

        private HousePostItem GetHousePostItem(HouseData houseData)
        {
            HousePostItem housePostItem = null;
            // Returns null when no registered site has SiteKeyName equal to WebsiteKey; the
            // HouseData then carries no post item.
            PostWebSite pws = PostWebSiteManager.Instance.WebSiteList.Find(ws => ws.SiteKeyName == WebsiteKey);
            if (pws == null) return housePostItem;

            housePostItem = new HousePostItem();
            housePostItem.UserId = houseData.UserId;
            // CurrentSiteUser must be set whenever a matching site exists.
            housePostItem.AccountName = CurrentSiteUser.UserName;
            housePostItem.SiteId = pws.SiteId;
            housePostItem.Title = houseData.Title;
            housePostItem.Url = houseData.CurrentUrl;
            housePostItem.DataId = GetDataId(houseData);
            housePostItem.PostTime = DateTime.Now;
            return housePostItem;
        }
    }
}
