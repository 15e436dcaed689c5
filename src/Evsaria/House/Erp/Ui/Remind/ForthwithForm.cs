/*
 * Dialog that lists reminders fetched with the Wait list type, and lets the user open, confirm or
 * postpone them. LoadData runs the service call through AsynCall and binds the result in the
 * completion delegate. An empty result hides the form instead of showing an empty grid. Each grid
 * row keeps its source Hashtable in Tag, and the double-click, number-link and confirm-link
 * handlers pass that Hashtable on. A changed record or a successful confirm reloads the list, and
 * a successful delay hides the form.
 */
using System;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using Partner.Common;
using System.Collections;
using HouseClient;
using Evsaria.House.Erp.Common.Entity.Remind;

namespace Evsaria.House.Erp.Ui.Remind
{
    public partial class ForthwithForm : DialogBaseForm
    {
        #region 自动
        public ForthwithForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it uses cbox_Delay and dgv.
            Init();
        }

        #endregion

        #region 字段

        /// <summary>
        /// One request object is reused for every load; LoadData sets GetListType again each time.
        /// </summary>
        ErpPageListReq _req = new ErpPageListReq(new ErpReqArgsV3());

        #endregion


        #region 方法

        void ShowRecordForm(Hashtable info)
        {
            HashtableConvert htConvert = new HashtableConvert(info);
            using (RemindRecordForm form = new RemindRecordForm(htConvert.GetInt("RemindId"), htConvert.GetInt("RecordId")))
            {
                form.LoadData();
                form.ShowDialog();
                // Reloads only when the record form reports a change.
                if (form.IsUpdate)
                {
                    LoadData();
                }
            }
        }

        void Init()
        {
            this.CancelBaseCloseEnent = true;
            // Picks 10 from the drop-down choices 5, 10, 30 and 60.
            cbox_Delay.Text = "10";
            Dgv_Init();
        }

        /// <summary>
        /// 显示出来
        /// </summary>
        public void DD_Show()
        {
            // A form that is already visible is not reloaded.
            if (this.Visible == true)
            {

            }
            else
            {
                this.LoadData();
                this.Show();
            }

        }


        public void LoadData()
        {
            _req.Args.Set("GetListType", RemindGetListTypeEnum.Wait);
            ErpPageListResp resp = null;

            // The first delegate fetches into resp, and the second binds that result once the call
            // returns.
            CompanyClientGlobal.Root.AsynCall(dgv, panel_main, delegate
            {

                resp = ErpService.Remind_Info_GetList(CompanyClientGlobal.Root.JoinCompanyInfo, _req);
            }
            ,delegate
            {
                Dgv_BindData(resp.GetDataList<Hashtable>());
            }
            
            );


        }
        /// <summary>
        /// 确认提醒
        /// </summary>
        /// <param name="info"></param>
        void Confirm(Hashtable info)
        {
            HashtableConvert htc=new HashtableConvert(info);
            // Starts as ServerError, so the list reloads only if the service returns OK.
            ErpCodeEnum code=ErpCodeEnum.ServerError;
            CompanyClientGlobal.Root.AsynCall(dgv, panel_main,delegate{
                code = ErpService.Remind_Record_Confirm(CompanyClientGlobal.Root.JoinCompanyInfo, htc.GetInt("RemindId"), htc.GetInt("RecordId"), RemindConfirmStateEnum.Confirm);

            }, delegate { 
            
                if(code==ErpCodeEnum.OK)
                {
                    this.LoadData();
                }
            });
        }

        void Delay()
        {
            // The drop-down is a DropDownList, so the text is always one of the listed numbers and
            // int.Parse succeeds.
            int delayMinute = int.Parse(cbox_Delay.Text);
            if (delayMinute > 0)
            {
                ErpCodeEnum code = ErpCodeEnum.ServerError;
                CompanyClientGlobal.Root.AsynCall(dgv,panel_main,delegate{
                   
                    // Unlike Confirm, both ids are 0 here, and the Wait state is sent with the
                    // delay value.
                    code = ErpService.Remind_Record_Confirm(CompanyClientGlobal.Root.JoinCompanyInfo, 0, 0, RemindConfirmStateEnum.Wait, delayMinute);
                },
                delegate{
                    if(code==ErpCodeEnum.OK)
                    {
                        this.Hide();
                    }
                });
            }
        }

        #endregion



        #region Dgv


        void Dgv_Init()
        {
            dgv.InitEnd();
            dgv.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e)
            {
                // Row index -1 is the header, so it is skipped.
                if (e.RowIndex > -1)
                {
                    Hashtable ht = dgv.Rows[e.RowIndex].Tag as Hashtable;

                    ShowRecordForm(ht);
                }
            };


            dgv.CellContentClick += delegate(object sender, DataGridViewCellEventArgs e)
            {
                if (e.RowIndex < 0)
                    return;
                // Columns are matched by name: the number link opens the record and the confirm
                // link confirms it. Other cells do nothing.
                if (dgv.Columns[e.ColumnIndex].Name == Col_RemindId.Name)
                {
                    Hashtable ht = dgv.Rows[e.RowIndex].Tag as Hashtable;

                    ShowRecordForm(ht);
                }
                else if (dgv.Columns[e.ColumnIndex].Name == Col_Confirm.Name)
                {
                    Hashtable ht = dgv.Rows[e.RowIndex].Tag as Hashtable;

                    Confirm(ht);
                }

            };



              
        }

        void Dgv_BindData(System.Collections.Generic.List<Hashtable> list)
        {
            // Returns before clearing, so the hidden grid keeps its old rows.
            if (list.Count == 0)
            {
                this.Hide();
                return;
            }
            dgv.Rows.Clear();
            dgv.Tag = new DataGridViewTag();

            foreach (Hashtable item in list)
            {
                Dgv_AddRow(item);
            }

           
        }

        void Dgv_AddRow(Hashtable item)
        {
            HashtableConvert htConvert = new HashtableConvert(item);
            DataGridViewRow dgvr = dgv.Rows[dgv.Rows.Add()];

            // Shows the reminder's display number instead of its raw id.
            dgvr.Cells[Col_RemindId.Name].Value = RemindInfo.CreateSysNO(htConvert.GetInt("RemindId"));
            dgvr.Cells[Col_CreateUserId.Name].Value = CompanyClientGlobal.Root.GetCompanyUserDiaplayName(htConvert.GetInt("CreateUserId"));
            // Example format: "yyyy.MM.dd HH:mm".
            dgvr.Cells[Col_RemindTime.Name].Value = htConvert.GetDateTime("RemindTime").ToString("yyyy.MM.dd HH:mm");
            dgvr.Cells[Col_Content.Name].Value = htConvert.GetString("Content");
            dgvr.Cells[Col_Content.Name].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvr.Cells[Col_Confirm.Name].Value = "确认";
            // The click handlers read the row's ids from this Hashtable.
            dgvr.Tag = item;
        }

        #endregion

        private void ForthwithForm_Load(object sender, EventArgs e)
        {

        }

        private void but_Delay_Click(object sender, EventArgs e)
        {
            Delay();
        }
    }
}
