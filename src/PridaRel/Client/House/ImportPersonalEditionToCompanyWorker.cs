/*
 * Sends a batch of house records to the company server one at a time, off the calling thread. The
 * caller sets the join info, the data dictionary and three callbacks, then calls Start. Import
 * walks the dictionary and sends each record through HouseRemoting.House_Update. Each record is
 * reported through OverItemHandler or ItemError, and OverHandler is called once at the end. All
 * callbacks run on the thread that executes Import.
 */
namespace PridaRel.Client.House
{
    using Evsaria.House.Erp.Common;
    using PridaRel.Client.Remoting;
    using PridaRel.Entity.House;
    using HouseClient;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows.Forms;

    public class ImportPersonalEditionToCompanyWorker
    {
        public JoinCompanyInfo JoinCompanyInfo;
        public Dictionary<int, CompanyHouseData> CompanyHouseDataDic;
        public HouseClient.Action<int, CompanyHouseData, House_Update_Resp> OverItemHandler;
        public HouseClient.Action<int, Exception> ItemError;
        public HouseClient.Action OverHandler;
        private Thread _thread;

        /// <summary>
        /// Reading this before Start throws NullReferenceException, because _thread is only
        /// assigned in Start.
        /// </summary>
        public ThreadState ThreadState
        {
            get
            {
                return this._thread.ThreadState;
            }
        }

        public void Start()
        {
            // Any exception that escapes Import, including one thrown by OverHandler, is swallowed
            // here without being reported.
            _thread = PostThreadManager.Instace.GetUseThread(delegate
            {
                try
                {
                    Import();
                }
                catch
                {
                    return;
                }
            }, null);
        }

        /// <summary>
        /// Abort raises ThreadAbortException inside the running import. Anything Abort itself
        /// throws is ignored, including the NullReferenceException when Start was never called.
        /// </summary>
        public void Stop()
        {
            try
            {
                this._thread.Abort();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The dictionary key is passed to the callbacks as the item index. ImportItem already
        /// catches its own exceptions, so this message box appears only when ItemError itself
        /// throws.
        /// </summary>
        public void Import()
        {
            foreach (var keyValue in this.CompanyHouseDataDic)
            {
                try
                {
                    this.ImportItem(keyValue.Key, keyValue.Value);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            this.OverHandler();
        }

        private void ImportItem(int index, CompanyHouseData companyHouseData)
        {
            House_Update_Resp resp = null;
            // If OverItemHandler throws, that exception is also caught here and reported through
            // ItemError for the same index.
            try
            {
                resp = HouseRemoting.House_Update(this.JoinCompanyInfo, companyHouseData);
                this.ImportItemOver(index, companyHouseData, resp);
            }
            catch (Exception ex)
            {
                this.ItemError(index, ex);
            }
        }

        private void ImportItemOver(int index, CompanyHouseData companyHouseData, House_Update_Resp resp)
        {
            this.OverItemHandler(index, companyHouseData, resp);
        }
    }
}
