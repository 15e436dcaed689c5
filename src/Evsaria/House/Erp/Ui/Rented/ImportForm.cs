/*
 * Dialog that imports rented listings from a salesperson's personal edition into the company. A
 * click matches the typed mobile number to an active company user, asks for confirmation, disables
 * the button and passes Import to PostThreadManager. Import fetches the list one page at a time,
 * forwards each page's JSON to ErpService.Rented_ImportFromPersonal and posts progress through
 * Root.InvokeControl. _thread is shared by Start, Ing and Stop, and closing the form during an
 * import asks whether to stop.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using HouseClient;
using WebInfoExtracter = HouseClient.WebInfoExtracter;
using Evsaria.House.Erp.Common;
using Partner.Common.Protobuf.Json;
using HouseCommon;


namespace Evsaria.House.Erp.Ui.Rented
{
    public partial class ImportForm : DialogBaseForm
    {
        /// <summary>
        /// Supplies the user dictionary, JoinCompanyInfo and the control used to marshal progress
        /// updates; the constructor sets it before Init.
        /// </summary>
        public CompanyPageForm Root = null;
        public ImportForm(CompanyPageForm root)
        {
            InitializeComponent();

            this.Root = root;
            this.Init();
        }
        public void Init()
        {
            // Hides the base dialog's save button because the import is started from button_start
            // instead.
            this.Button_Save.Visible = false;
        }
        private Thread _thread = null;
        private void button_start_Click(object sender, EventArgs e)
        {

            CompanyUserInfo editUser = null;
            // Only users with Active status count and the first match wins, so an inactive user
            // with the same number is skipped and the search continues.
            foreach (var item in Root.CompanyUserDic.Values)
            {
                if (WebInfoExtracter.FFHelper.EqualsString(item.UserInfo.MobileNO, textBox_mobile.Text))
                {
                    if (item.CompanyUserIndex.UserStatus == CompanyUserStatusEnum.Active)
                    {
                        editUser = item;
                        break;
                    }
                }
            }
            if (editUser == null)
            {
                ShowMessageFocus("输入的手机号不是门店的业务员.", this.button_start);
                return;
            }
            if (MessageBox.Show("请确认导入？", "确认导入", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            // Disabling the button before Start stops a second click from launching a second
            // import.
            this.button_start.Enabled = false;
            Start(editUser.UserInfo.UserId);
        }
        private bool Ing()
        {
            // Running or WaitSleepJoin both count as importing, so the one-second sleep between
            // pages still reads as in progress.
            return this._thread != null && (this._thread.ThreadState == ThreadState.Running ||
                     this._thread.ThreadState == ThreadState.WaitSleepJoin);
        }
        private void Start(int userId)
        {
            this._thread = PostThreadManager.Instace.GetUseThread(() =>
            {
                try
                {
                    Import(userId);
                }
                catch
                {

                }
            }, null);
        }
        public void Stop()
        {
            try
            {
                // Abort sits in a try because _thread may be null or already finished; clearing
                // the field afterwards makes Ing return false.
                this._thread.Abort();
            }
            catch { }
            this._thread = null;
        }
        private void Import(int userId)
        {

            // The loop ends by break, either after the last page or after an error sets pageIndex
            // to -1.
            int pageIndex = 1;
            int overDataCount = 0;
            while (pageIndex > 0)
            {
                try
                {
                    var r1 = GetPersonalVersionList(userId, pageIndex);
                    // With PageCount 3, pages 1, 2 and 3 are requested and the loop stops when
                    // pageIndex reaches 4; with PageCount 0, page 1 is still sent once.
                    int pageCount = r1.GetDataInt("PageCount");
                    int dataCount = r1.GetDataInt("DataCount");
                    string json = r1.GetDataString("List");
                    // The page's raw JSON is forwarded unchanged; a non-OK code throws, which
                    // shows an error and ends the import.
                    var code = ErpService.Rented_ImportFromPersonal(
                           this.Root.JoinCompanyInfo, json);
                    if (code != ErpCodeEnum.OK)
                    {
                        throw new ErpExceptionV3(code);
                    }
                    // Rows are summed per page, so pages of 20 and 7 rows with DataCount 27 show
                    // 20/27 and then 27/27.
                    var list = r1.GetData<ArrayList>("List");
                    if (list != null)
                    {
                        overDataCount += list.Count;
                    }
                    // The label is updated through Invoke because this code runs on the import
                    // thread, not the UI thread.
                    this.Root.InvokeControl.Invoke(new MethodInvoker(() =>
                    {

                        this.label_progress.Text = string.Format("进度: 正在导入 {0}/{1}", overDataCount, dataCount);
                    }));

                    pageIndex++;
                    if (pageIndex > pageCount)
                    {
                        break;
                    }
                    Thread.Sleep(1 * 1000);
                }
                catch (Exception ex)
                {
                    pageIndex = -1;
                    MessageBox.Show("发生错误:" + ex.ToString());
                    break;
                }
            }
            // This is also shown after an error, right after the error message.
            MessageBox.Show("导入已完成");
        }
        public static JsonRespArgsV3 GetPersonalVersionList(int userId, int pageIndex)
        {
            // Posts UserId and PageIndex to the site's Rented handler; Import reads PageCount,
            // DataCount and List from the reply.
            string url = Program.WebSiteHost + @"Rented/ServiceHandler1.ashx?o=getlist";
            JsonReqArgsV3 reqArgs = new JsonReqArgsV3();
            reqArgs.Set("UserId", userId);
            reqArgs.Set("PageIndex", pageIndex);
            JsonRespArgsV3 respArgs = JsonHttp.Post(url, reqArgs);
            return respArgs;
        }

        private void ImportForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void ImportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OK stops the thread and lets the form close; Cancel keeps it open.
            if (Ing())
            {
                if (MessageBox.Show("正在导入中，确定要停止吗？", "确认停止", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    Stop();
                }
                else
                {
                    e.Cancel = true;
                }
            }

        }
    }
}
