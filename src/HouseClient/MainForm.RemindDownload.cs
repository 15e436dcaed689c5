/*
 * Extends the main form with pop-up reminders, a cloud-import hook for an embedded browser page,
 * site image loading, and the download of a house record's images and video. Both reminder methods
 * share the single workerRemindNotifyForm field and close any open notice before showing a new
 * one. Image downloads run once per image against a shared HouseData and lock on it to set up one
 * temp folder and to prune rejected images. The last image to finish adds the record to the grid
 * through _addHouseDataHandler and then runs the caller's callback. Video download fetches the
 * file and then either passes it to MpegHelper for watermark or audio removal or calls the
 * callback directly.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Gipmis.Client.Controls;
using HouseClient;
using HouseClient.DravoRa;
using HouseClient.UI.Controls;
using HouseCommon;
using HousePostBaseManager;
using belteRo;
using WorkerRemind;
using IWshRuntimeLibrary;
using DiskCommon;
using File = System.IO.File;
using System.Web;

using System.Runtime.Serialization.Json;
#endregion

namespace HouseClient
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Collects the ids of grid rows whose HouseData has an empty or "0" HouseQrCode, then
        /// deletes those ids from the local database under a wait dialog. The grid rows themselves
        /// are not touched here, and any exception that reaches this method is swallowed without a
        /// message.
        /// </summary>
        void ClearDb()
        {
            try
            {
                List<int> list = new List<int>();
                foreach (DataGridViewRow item in ViewHouseData.Rows)
                {
                    HouseData data = item.Tag as HouseData;
                    if (data != null)
                    {
                        if (string.IsNullOrEmpty(data.HouseQrCode) || data.HouseQrCode == "0")
                        {
                            list.Add(data.DataId);
                        }
                    }
                }

                if (list.Count > 0)
                {
                    WaitDialog.Show(() =>
                    {
                        foreach (var dataId in list)
                        {
                            HouseDbHelper.Delete(dataId);
                        }
                    });
                }
            }
            catch { }
        }
        /// <summary>
        /// Shows a notice for a worker reminder. Clicking its text or title, or the extra button,
        /// submits the item through WorkerRemindManager.UserSubmit. The item rides on the window's
        /// Tag and the window rides on the button's Tag, so the handlers read them back from the
        /// sender instead of capturing locals.
        /// </summary>
        void DoWorkerRemind(HouseClient.WorkerRemind.WorkerRemindItem workerRemind)
        {
            try
            {
                // Only one notice window is kept. An open one is closed and the field cleared
                // before the new one is built, so a later reminder replaces an earlier one.
                if (workerRemindNotifyForm != null)
                {
                    if (!workerRemindNotifyForm.IsDisposed) workerRemindNotifyForm.Close();
                    workerRemindNotifyForm = null;
                }
                Action<object, EventArgs> textClicked = new Action<object, EventArgs>((o, e) =>
                {
                    NotifyWindow win = o as NotifyWindow;
                    HouseClient.WorkerRemind.WorkerRemindItem w = win.Tag as HouseClient.WorkerRemind.WorkerRemindItem;
                    HouseClient.WorkerRemind.WorkerRemindManager.UserSubmit(w);
                });

                workerRemindNotifyForm = new NotifyWindow("工作提醒", string.Format("单多多提醒您:\r\n\r\n{0}.", workerRemind.Text));
                workerRemindNotifyForm.Tag = workerRemind;
                workerRemindNotifyForm.TextClicked += textClicked.Invoke;
                workerRemindNotifyForm.TitleClicked += textClicked.Invoke;
                workerRemindNotifyForm.SetCloseButton(ResourceManager.GetImage("Images.Delete.png"));
                workerRemindNotifyForm.SetBackgroudImage(ResourceManager.GetImage("Images.NotifyBg.png"));
                Button btn = new System.Windows.Forms.Button();
                btn.Text = "不再提醒";
                btn.Tag = workerRemindNotifyForm;
                btn.BackColor = Color.CadetBlue;
                btn.ForeColor = Color.White;
                // The button closes the window and then submits, while clicking the text or title
                // submits and leaves the window open.
                btn.Click += new EventHandler((sender, e) =>
                {
                    System.Windows.Forms.Button ggg = sender as System.Windows.Forms.Button;
                    NotifyWindow win = ggg.Tag as NotifyWindow;
                    HouseClient.WorkerRemind.WorkerRemindItem w = win.Tag as HouseClient.WorkerRemind.WorkerRemindItem;
                    win.Close();
                    HouseClient.WorkerRemind.WorkerRemindManager.UserSubmit(w);
                });
                workerRemindNotifyForm.Controls.Add(btn);
                workerRemindNotifyForm.Notify(this);


                // BeginInvoke on the delegate runs Speak on a thread-pool thread so the UI does
                // not wait for the voice. EndInvoke is never called, so an error raised while
                // speaking does not reach the catch below.
                if (HouseClient.WorkerRemind.WorkerRemindConfig.IsOpenVoiceRemind)
                {
                    Action<HouseClient.WorkerRemind.WorkerRemindItem> doSpeakVoice = (itemAction) =>
                    {
                        HouseClient.WorkerRemind.RemindVoice.Speak(string.Format("房客通提醒您 {0}.",
                        itemAction.Text));
                    };
                    doSpeakVoice.BeginInvoke(workerRemind, null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("MainForm.DoWorkerRemind", ex);
            }
        }
        void AddCouldCtls(DddWebbrowserBlankForm view)
        {
            // The embedded browser gives no WebBrowser document: the page is read from its HTML, and
            // opening the import link (btnImport_client) is the click on the import button.
            view.Browser.NavigatingHandler = (url, browser) =>
            {
                var doc = Openlab.Utils.Html.HtmlDocument.Create(browser.Html);
                var elemImp = doc.GetElementById("btnImport_client");
                // The hook runs on every navigation. The link's href is resolved against the
                // current page URL, so only a navigation to the import link's absolute address
                // matches.
                if (elemImp != null && url == HouseClient.WebInfoExtracter.FFHelper.GetAbsoluteUrl(elemImp.GetAttributeString("href"), browser.Url))
                {
                    var txtHidIn = doc.GetElementById("txtHouseId_UserId");
                    string idStr = txtHidIn.GetAttributeString("value");
                    // An empty selection shows a prompt and returns without downloading anything.
                    if (string.IsNullOrEmpty(idStr))
                    {
                        MessageBox.Show("请选择要导入的房源！");
                        return;
                    }
                    var txtDown = doc.GetElementById("txtDownIp");
                    string downIp = txtDown.GetAttributeString("value");

                    // The hidden field holds comma-separated ids read in the order house, user,
                    // type. For "12,34,1", houseId is 12 and userId is 34, and the cloud download
                    // with downIp runs only because both are positive.
                    string[] infos = idStr.Split(',');
                    int houseId = int.Parse(infos[0]);
                    int userId = int.Parse(infos[1]);
                    int typeId = int.Parse(infos[2]);
                    if (houseId > 0 && userId > 0)
                    {
                        HouseData houseData = CouldHelper.DownloadHouseDataToMe(houseId, userId, downIp);
                        AddDataToGrid(houseData);
                    }
                }
            };
        }

        /// <summary>
        /// Shows a rented-house notice in the same shared window slot as worker reminders, so
        /// either kind replaces the other. Clicking its text or title opens RentedHouseManager with
        /// the given url.
        /// </summary>
        void DoRentedHouseRemind(string text, string url)
        {
            try
            {
                if (workerRemindNotifyForm != null)
                {
                    if (!workerRemindNotifyForm.IsDisposed) workerRemindNotifyForm.Close();
                    workerRemindNotifyForm = null;
                }
                Action<object, EventArgs> textClicked = new Action<object, EventArgs>((o, e) =>
                {
                    RentedHouseManager(url);
                });

                StringBuilder tmpSB = new StringBuilder();
                // The leading line break pushes the text below the notice title.
                tmpSB.Append("\r\n");
                tmpSB.Append(text);
                workerRemindNotifyForm = new NotifyWindow("已出租房源提醒", tmpSB.ToString());
                workerRemindNotifyForm.TextClicked += textClicked.Invoke;
                workerRemindNotifyForm.TitleClicked += textClicked.Invoke;
                workerRemindNotifyForm.SetCloseButton(ResourceManager.GetImage("Images.Delete.png"));
                workerRemindNotifyForm.SetBackgroudImage(ResourceManager.GetImage("Images.NotifyBg.png"));
                workerRemindNotifyForm.Notify(this);
            }
            catch (Exception ex)
            {
                LogManager.Error("MainForm.DoRentedHouseRemind", ex);
            }
        }

        #region 资源站点相关
        /// <summary>
        /// Fills curSite.SiteImage once. A local logo path is decoded with GdiPlusUtils. For an
        /// http or https logo, the cache file is ZalvavanPath plus everything from the last "/", so
        /// ".../a/logo.png" checks ZalvavanPath + "/logo.png". When that file is missing, a
        /// DownImageOperation is created whose OnDowned handler stores the image if one arrives.
        /// </summary>
        private void LoadSiteBmp()
        {
            // When the logo is a URL whose file is already cached under ZalvavanPath, nothing is
            // loaded here and SiteImage stays null.
            if (curSite.SiteImage == null)
            {
                if (curSite.SiteLogo.StartsWith("http://") || curSite.SiteLogo.StartsWith("https://"))
                {
                    if (!File.Exists(CityManager.ZalvavanPath + curSite.SiteLogo.Substring(curSite.SiteLogo.LastIndexOf("/"))))
                    {
                        DownImageOperation logoIo = new DownImageOperation(curSite.SiteLogo, "");
                        logoIo.OnDowned += img =>
                        {
                            if (img != null)
                            {
                                curSite.SiteImage = img;
                            }
                        };
                    }
                }
                else
                {
                    System.Drawing.Image img = GdiPlusUtils.SystemDrawingImage(curSite.SiteLogo);
                    if (img != null)
                    {
                        curSite.SiteImage = img;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same steps as LoadSiteBmp for the post-house button background and stores
        /// the result in PostHouseButtonBgImage. A remote file that is already cached likewise
        /// leaves the image null.
        /// </summary>
        void LoadBottomBmp()
        {
            if (curSite.PostHouseButtonBgImage == null)
            {
                if (curSite.PostHouseButtonBackgroundImage.StartsWith("http://") || curSite.PostHouseButtonBackgroundImage.StartsWith("https://"))
                {
                    if (!File.Exists(CityManager.ZalvavanPath + curSite.PostHouseButtonBackgroundImage.Substring(curSite.PostHouseButtonBackgroundImage.LastIndexOf("/"))))
                    {
                        DownImageOperation postImageIo = new DownImageOperation(curSite.PostHouseButtonBackgroundImage, "");
                        postImageIo.OnDowned += img =>
                        {
                            if (img != null)
                            {
                                curSite.PostHouseButtonBgImage = img;
                            }
                        };
                    }
                }
                else
                {
                    System.Drawing.Image img = GdiPlusUtils.SystemDrawingImage(curSite.PostHouseButtonBackgroundImage);
                    if (img != null)
                    {
                        curSite.PostHouseButtonBgImage = img;
                    }
                }
            }
        }
        #endregion

        #region 下载图网址相关
        /// <summary>
        /// Sets TotalImageCount to the number of images other than the default, then starts one
        /// DownloadImage per image. Completion is counted inside DownloadImage. With an empty list
        /// no DownloadImage runs, so nothing here adds the record or calls back.
        /// </summary>
        void DownloadImages(HouseData data, string siteEnName, Action<HouseData> callback)
        {
            ShowTip("正在下载房源图片请等待....");
            List<HouseImage> images = data.AllImagesWithoutDefault;
            data.TotalImageCount = images.Count;
            foreach (HouseImage img in images)
            {
                DownloadImage(img, data, siteEnName, callback);
            }
        }

        /// <summary>
        /// Fetches one image of a record and keeps it in _tempHouseImgs only if both sides exceed
        /// 200 pixels; otherwise the image is dropped from the record's image lists. Several images
        /// of the same record can pass through this method, so the shared folder setup and the list
        /// changes are locked on data.
        /// </summary>
        void DownloadImage(HouseImage img, HouseData data, string siteName, Action<HouseData> callback)
        {
            try
            {
                LogManager.Error("DownloadImage:" + img.Image);
                string path = null;
                // The temp folder is chosen once per record. The first call sets
                // ZalvavanPath\temp\images\siteName\<guid without dashes>, and later calls reuse
                // it.
                lock (data)
                {
                    if (string.IsNullOrEmpty(data.TempFilePath))
                    {
                        data.TempFilePath = Path.Combine(Path.Combine(Path.Combine(Path.Combine(CityManager.ZalvavanPath, "temp"), "images"), siteName), Guid.NewGuid().ToString("N"));
                    }
                }
                path = data.TempFilePath;
                lock (data)
                {
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                }
                // The file name is the URL's last folder name, then "_", then its file name, which
                // keeps same-named files from different folders apart. For
                // ".../ab12/cover.jpg?w=1" this gives "ab12_cover.jpg" once the path is cut at the
                // first "?".
                int lastIndex = img.Image.LastIndexOf("/");
                int prevIndex = img.Image.LastIndexOf("/", lastIndex - 1);
                prevIndex += 1;
                string result = img.Image.Substring(prevIndex, lastIndex - prevIndex);
                string tempPath = Path.Combine(path, result + "_" + Path.GetFileName(img.Image));

                if (tempPath.Contains("?"))
                {
                    tempPath = tempPath.Substring(0, tempPath.IndexOf('?'));
                }
                Image innerImg = null;
                if (!File.Exists(img.LocalImage))
                {
                    // A record-specific DownloadImageHandler, when set, replaces the default
                    // DownloadImageData.
                    if (data.DownloadImageHandler == null)
                    {
                        innerImg = DownloadImageData(img, data, siteName);
                    }
                    else
                    {
                        innerImg = data.DownloadImageHandler(img);
                    }
                }

                try
                {
                    if (innerImg != null)
                    {
                        // LocalImage gets the planned path, but the image is only held in memory
                        // in _tempHouseImgs, keyed by record and then by image. Nothing is written
                        // to that path here.
                        img.LocalImage = tempPath;
                        // An image of 200 pixels or less on either side is disposed and removed
                        // from both HouseTypeImages and Images, as is an image that came back
                        // null.
                        if (innerImg.Width > 200 && innerImg.Height > 200)
                        {
                            Dictionary<HouseImage, Image> houseImgs = null;
                            if (!_tempHouseImgs.TryGetValue(data, out houseImgs))
                            {
                                houseImgs = new Dictionary<HouseImage, Image>();
                                _tempHouseImgs[data] = houseImgs;
                            }
                            houseImgs[img] = innerImg;
                        }
                        else
                        {
                            innerImg.Dispose();
                            lock (data)
                            {
                                data.HouseTypeImages.Remove(img);
                                data.Images.Remove(img);
                            }
                        }
                    }
                    else
                    {
                        lock (data)
                        {
                            data.HouseTypeImages.Remove(img);
                            data.Images.Remove(img);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Error("MainForm.DownloadImage:", ex);
                }
                try
                {
                    // After UpdateImageCount, a CurImageCount at or above TotalImageCount marks
                    // this as the last image of the record. That call runs ClearHouseImage, adds
                    // the record on the UI thread through Invoke, and calls the callback in
                    // finally even if adding throws.
                    data.UpdateImageCount();
                    if (data.CurImageCount >= data.TotalImageCount)
                    {
                        ClearHouseImage(data, siteName);
                        try
                        {
                            Invoke(this._addHouseDataHandler, new object[] { data });
                        }
                        finally
                        {
                            if (callback != null)
                            {
                                callback(data);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Error("DownloadImage:", ex);
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("MainForm.DownloadImages", ex);
            }
        }

        /// <summary>
        /// Decides whether the video needs fetching and post-processing, and if so saves it to a
        /// temp .mp4. It then either hands the file to MpegHelper.ThreadMain together with the
        /// callback or calls the callback itself. Every branch that does not throw ends in one of
        /// these two.
        /// </summary>
        void DownloadVideo(HouseData data, string siteEnName, Action<HouseData> callback)
        {
            Action<HouseData> innerCallback = callback;
            bool isAddWater = false;
            bool isNeedMp4 = true;
            // For videos from one host whose URL contains ".405.", watermark removal is switched
            // on and HouseQrCode is read as a date. The mp4 is fetched only when that date parses
            // to the cut-off or later. A failed parse leaves DateTime.MinValue, and an empty code
            // also skips the fetch. HouseQrCode is cleared after it is read.
            if (data.VideoUrl.ToLower().Contains("anjukestatic")
                && WebInfoExtracter.FFHelper.ContainsString(data.VideoUrl, ".405."))
            {
                var date = DateTime.Now;
                if (!string.IsNullOrEmpty(data.HouseQrCode))
                {
                    DateTime.TryParse(data.HouseQrCode, out date);
                    DateTime comprateDate = new DateTime(2019, 5, 18);
                    if (date >= comprateDate)
                    {
                    }
                    else
                    {
                        isNeedMp4 = false;
                    }
                    data.HouseQrCode = string.Empty;
                }
                else
                {
                    isNeedMp4 = false;
                }
                isAddWater = true;
            }
            else if (!string.IsNullOrEmpty(data.CurrentUrl) &&
                data.CurrentUrl.ToLower().Contains(".fang.com"))
            {
                // Pages from a second site get watermark removal without the date check.
                isAddWater = true;
            }
            string ffMpegPath = Path.Combine(CityManager.CurrentPath, "NReco.VideoConverter.dll");
            string tempDir = Path.Combine(CityManager.CurrentPath, "temp");
            string waterPath = Path.Combine(tempDir, Guid.NewGuid().ToString("N"));
            // Watermark removal needs the converter file in CurrentPath and a usable work path
            // from MpegHelper.DiskEnabled. An empty path means too little disk space, and either
            // failure skips the download altogether.
            if (isAddWater)
            {
                if (!File.Exists(ffMpegPath))
                {
                    isNeedMp4 = false;
                }
                else
                {
                    waterPath = MpegHelper.DiskEnabled(waterPath);
                    if (string.IsNullOrEmpty(waterPath))
                    {
                        ShowTip("您电脑的存储空间不足，去水印失败....");
                        isNeedMp4 = false;
                    }
                }
            }
            if (isNeedMp4)
            {
                // The HousePostData proxy is created on first use and reused by later calls.
                if (this.downloadProxy == null)
                {
                    this.downloadProxy = new HousePostData(new HttpClient());
                }
                LogManager.Error("downloadVideo:" + data.VideoUrl);

                // CurrentUrl is passed along with the video URL. A null or empty body skips saving
                // and just calls back.
                byte[] dataBytes = this.downloadProxy.GetResponseBody(data.VideoUrl, data.CurrentUrl, null);
                if (dataBytes != null && dataBytes.Length > 0)
                {
                    string fileName = Guid.NewGuid().ToString("N") + ".mp4";
                    if (!Directory.Exists(tempDir)) Directory.CreateDirectory(tempDir);
                    string filePath = Path.Combine(tempDir, fileName);
                    File.WriteAllBytes(filePath, dataBytes);
                    data.VideoPath = filePath;
                    // Audio-only removal applies when no watermark work is set and
                    // MpegHelper.AudioConfig contains "an". Either kind of processing also needs
                    // MpegHelper.FfMpegPath to exist; otherwise the saved file goes straight to
                    // the callback.
                    var isRemoveAudioOrSomeOfWater = !isAddWater && MpegHelper.AudioConfig.Contains("an"); // 如果不是去水印的空可以选择 去声音
                    if ((isAddWater || isRemoveAudioOrSomeOfWater) && File.Exists(MpegHelper.FfMpegPath))
                    {
                        string innerTip = "正在处理视频水印请耐心等待....";
                        if (isRemoveAudioOrSomeOfWater)
                        {
                            innerTip = "正在去除视频声音请耐心等待....";
                        }
                        ShowTip(innerTip);
                        // ThreadMain receives the callback, so calling back after processing is
                        // left to it.
                        MpegHelper.ThreadMain(data, filePath, waterPath,
                            isRemoveAudioOrSomeOfWater,
                            innerCallback);
                    }
                    else
                    {
                        innerCallback(data);
                    }
                }
                else
                {
                    innerCallback(data);
                }
            }
            else
            {
                innerCallback(data);
            }
        }
        #endregion

        /// <summary>
        /// Holds the single notice window shared by both reminder methods. It is null until the
        /// first notice, and it is replaced each time a new notice is shown.
        /// </summary>
        private NotifyWindow workerRemindNotifyForm = null;
    }
}
