/*
 * Copies a list of houses from a joined company into the personal edition, one at a time on a
 * background thread. For each id it fetches the house, strips customer data, assigns a new Id,
 * points its images at storage URLs, and sorts those images into lists by type. It then starts a
 * website download on the main form's thread. A semaphore holding at most one permit makes the
 * loop wait until the previous house's completion callback has run before fetching the next.
 * Success and failure counts are kept and reported through OverItemHandler and OverHandler.
 */
using Evsaria.House.Erp;
using Evsaria.House.Erp.Common;
using HouseClient;
using HouseClient.WebInfoExtracter;
using HouseClientHelper;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Evsaria.House.Erp
{
    /// <summary>
    /// 这是在客户机上执行
    /// </summary>
    public class ImportCompanyToPersonalEditionWorker
    {
        [Obsolete("不用了")]
        public static HouseClient.Action<HouseData, string, System.Action<HouseData>> DownloadImgAndSaveDBHandler;

        public List<int> HouseIdList;

        public string PoolHost;

        public JoinCompanyInfo JoinCompanyInfo;

        // 以下是回调接口
        // 必需执行Invoke
        public System.Windows.Forms.Control Control;

        public HouseClient.Action<HouseData, bool> OverItemHandler;

        public HouseClient.Action OverHandler;

        public int SuccessCount;
        public int FailCount;

        private Thread _thread;
        /// <summary>
        /// Records a crawl history entry, then runs Import on a thread from PostThreadManager. Any
        /// exception from Import is swallowed, in which case OverHandler is not reached.
        /// </summary>
        public void Start()
        {
            CrawlHouseManager.AddTabCrawlHisotry();

            _thread = PostThreadManager.Instace.GetUseThread(() =>
            {
                try
                {
                    Import();
                }
                catch
                {
                }
            }, null);
        }
        /// <summary>
        /// Calls OverHandler, then aborts the thread; each step's exceptions are ignored, so a
        /// failure in one does not skip the other.
        /// </summary>
        public void Stop()
        {
            try
            {
                OverHandler();
            }
            catch
            {
            }
            try
            {
                _thread.Abort();
            }
            catch
            {
            }
        }
        public void Import()
        {
            // The semaphore starts at 0 with a maximum of 1. This release lets the first WaitOne
            // pass, and every later pass needs the release in ImportItemOver.
            _semaphore.Release(1);

            foreach (int houseId in HouseIdList)
            {
                _semaphore.WaitOne();



                HouseData houseData = GetHouseData(houseId);
                if (houseData != null)
                {
                    houseData.DbId = 0;
                    houseData.Status = "有效";

                    ImportToPersonalEdition(houseData);
                }
            }
            OverHandler();
        }
        private HouseData GetHouseData(int houseId)
        {
            var houseListItem = ErpService.House_Get(JoinCompanyInfo, houseId);
            houseListItem.ClearCustomerData();

            var r = houseListItem.HouseData;
            // A new Guid Id gives the copy its own identity apart from the source house.
            r.Id = Guid.NewGuid().ToString();
            // Price comes from the rent or sell price depending on DataType, and any type other
            // than rent is stored as a sale house.
            if (r.DataType == HouseDataType.RentHouse)
            {
                r.Price = houseListItem.RentPrice;
                r.DataType = HouseDataType.RentHouse;
            }
            else
            {
                r.Price = houseListItem.SellPrice;
                r.DataType = HouseDataType.SaleHouse;
            }
            if (r.HouseSaveImages != null)
            {
                // Each image's Id is zeroed and its Image is set to a storage URL built from the
                // company id, house id and Md5. It is then added to the list matching its type;
                // images of other types are not added to any list.
                foreach (var item in r.HouseSaveImages)
                {
                    item.Id = 0;
                    item.Image = CompanyHouseImageUtility.GetHouseImageOssUrl(JoinCompanyInfo.CompanyInfo.CompanyId, houseId, item.Md5);

                    switch (item.ImageType)
                    {
                        case HouseImageEnum.House:
                            r.Images.Add(item);
                            break;
                        case HouseImageEnum.HouseType:
                            r.HouseTypeImages.Add(item);
                            break;
                        case HouseImageEnum.Area:
                            r.AreaImages.Add(item);
                            break;
                        default:
                            break;
                    }
                }
            }
            return r;
        }
        private void ImportToPersonalEdition(HouseData houseData)
        {
            CrawlHouseContext context = new CrawlHouseContext();
            context.WebSiteUrl = HouseClient.WebInfoExtracter.UI.HouseViewForm.GetSiteUrl("58agent", WebSiteType.House);
            context.HouseData = houseData;

            CrawlWebsite crawlWebsite = new CrawlWebsite(context);

            // Invoke runs the download start on the main form's thread and blocks this worker
            // until that call returns; the finished house is reported through ImportItemOver.
            HouseClientHelper.MainFormShell.MainForm.Invoke(new System.Windows.Forms.MethodInvoker(() =>
            {
                crawlWebsite.DownloadHouseData(context, "danduoduohouseerp", ImportItemOver);
            }));
        }
        /// <summary>
        /// A null house counts as a failure. The release at the end lets Import take the next
        /// house; releasing again before a wait would exceed the maximum of 1, and Semaphore throws
        /// in that case.
        /// </summary>
        private void ImportItemOver(HouseData houseData)
        {
            bool success = houseData != null;
            if (success)
            {
                SuccessCount++;
            }
            else
            {
                FailCount++;
            }
            OverItemHandler(houseData, success);

            _semaphore.Release();
        }

        /// <summary>
        /// Initial count 0 and maximum 1, so at most one house is in flight between a WaitOne and
        /// its matching release.
        /// </summary>
        private Semaphore _semaphore = new Semaphore(0, 1);
    }
}
