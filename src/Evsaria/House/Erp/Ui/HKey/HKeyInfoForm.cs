/*
 * Edits one key entry for a house listing in a dialog. One of two factory methods builds the form,
 * and Init fills the store, agent and house selectors and hooks the grid events. LoadData, when
 * the key id is positive, fetches the key, its house summary and its open lend records, then
 * pushes them into the controls through SetData and DgvLend_Bind. ShowHKeyState picks which of the
 * lend, return-to-owner and re-register buttons are visible and enabled, based on the loaded state
 * and counts. Every server call goes through CompanyClientGlobal.Root.AsynCall as a load action
 * that fills captured locals and a finish action that reads them. Saves, operations and record
 * dialogs set IsUpdate and either close the form or reload it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity.HKey;
using Evsaria.House.Erp.Ui.FollowUp;
using Evsaria.House.Erp.ErpControl.SelectMultiple;
using HouseClient.WebInfoExtracter;
using Evsaria.House.Erp.ErpControl;
using HouseClientHelper;
using Partner.Common;
using PridaRel.Client.Common;

namespace Evsaria.House.Erp.Ui.HKey
{
    public partial class HKeyInfoForm : DialogBaseForm
    {
        /// <summary>
        /// Set in LoadData when the server answers UnExists, just before the form closes, so a
        /// caller can check it after the dialog ends.
        /// </summary>
        public bool UnExists = false;

        /// <summary>
        /// Zero means a new key: the record tab is removed, and LoadData and LoadDataRecordAll do
        /// nothing.
        /// </summary>
        public int HKeyId = 0;

        /// <summary>
        /// Filled from the server in LoadData, and replaced by the saved request after a successful
        /// save.
        /// </summary>
        public Evsaria.House.Erp.Common.Entity.HKey.HKeyInfo HKeyInfo;

        /// <summary>
        /// Positive when opened from house management. The house selector is then prefilled with
        /// this house and disabled, and GetData takes this id instead of reading the selector.
        /// </summary>
        public int HouseId_FromHouseManager = 0;

        private HKeyInfoForm(int hkeyId, int houseId)
        {
            // InitializeComponent must run first so the controls exist, and both ids must be set
            // before Init because Init branches on them.
            InitializeComponent();
            this.HKeyId = hkeyId;
            this.HouseId_FromHouseManager = houseId;
            Init();
        }

        public static HKeyInfoForm CreateByHKeyManager(int hkeyId)
        {
            // House id 0 keeps the house selector editable, so GetData reads the house from it.
            return new HKeyInfoForm(hkeyId, 0) { HKeyId = hkeyId };
        }

        public static HKeyInfoForm CreateByHouseManager(int houseId, int hkeyId)
        {
            // Passing the house id makes Init lock the selector on that house. A key id of 0 opens
            // an empty form for adding a key to that house.
            return new HKeyInfoForm(hkeyId, houseId) { HouseId_FromHouseManager = houseId };
        }

        private void Init()
        {
            // Defaults for a new key: the state reads in-store and the count is 1. SetData
            // overwrites both when an existing key loads.
            label_HKeyState.Text = EnumText.Get(HKeyStateEnum.InTheStore);
            txt_HKeyCount.Text = "1";

            // The lend grid stays hidden until DgvLend_Bind receives at least one record.
            dgv_recordlend.Visible = false;

            Dictionary<int, string> selMulValue = new Dictionary<int, string>();
            //来自于房源管理
            if (this.HouseId_FromHouseManager > 0)
            {
                // Here the display text is only the house system number; SetData later replaces it
                // with the number plus address parts when an existing key loads.
                selMulValue[this.HouseId_FromHouseManager] = CompanyHouseData.CreateHouseSysNO(this.HouseId_FromHouseManager);

                this.smc_selectHouse.Enabled = false;
            }
            // Binds the selector with the values prepared above, which stay empty when no house id
            // was passed.
            SelectHouseForm.CombineContainer(
                     this.smc_selectHouse, SpiderType.Gipms, selMulValue, 1);

            // Detaching the page removes the record tab, so a new key shows only the info page.
            if (this.HKeyId == 0)
            {
                //不显示钥匙记录
                tabPage_record.Parent = null;
            }

            ErpWinControlUtility.BindStore(cbox_Store, CompanyClientGlobal.Root.StoreList, "全部");
            // A user whose store id is 0 falls back to store 1; for example, a user with no store
            // relation opens the form with store 1 selected.
            int storeId = (CompanyClientGlobal.Root.CurrentCompanyUserInfo.UserRelation.StoreId == 0) ?
                        1 :
                        CompanyClientGlobal.Root.CurrentCompanyUserInfo.UserRelation.StoreId;
            ErpWinControlUtility.SetComboBoxByValue(cbox_Store, storeId.ToString());
            // This handler is attached after the initial selection, so that selection does not
            // rebind the agent list. Later changes load the active users of the chosen store, or
            // all active users when the selected store id is not positive.
            cbox_Store.SelectedIndexChanged += new EventHandler(delegate(object sender, EventArgs e)
            {
                List<CompanyUserInfo> userList = new List<CompanyUserInfo>();
                int tmpStoreId = ErpWinControlUtility.GetStore(cbox_Store);
                if (tmpStoreId > 0)
                {
                    userList = CompanyClientGlobal.Root.GetActiveCompanyUserInfoListByStoreId(tmpStoreId);
                }
                else
                {
                    userList = CompanyClientGlobal.Root.GetActiveCompanyUserInfoList();
                }
                ErpWinControlUtility.BindCompanyUser(cbox_Agent, userList, "全部");
            });
            // Only managers and store managers may change the receiving store; everyone else keeps
            // the one preselected above.
            if (CompanyClientGlobal.Root.CurrentUserRole.IsManager ||
                CompanyClientGlobal.Root.CurrentUserRole.IsStoreManager)
            {
                cbox_Store.Enabled = true;
            }
            else
            {
                cbox_Store.Enabled = false;
            }

            // The agent list starts with all active users rather than the selected store's users,
            // and the current user is preselected.
            List<CompanyUserInfo> cUserList = CompanyClientGlobal.Root.GetActiveCompanyUserInfoList();
            ErpWinControlUtility.BindCompanyUser(cbox_Agent, cUserList, "全部");
            ErpWinControlUtility.SetComboBoxByValue(cbox_Agent, CompanyClientGlobal.Root.CurrentCompanyUserInfo.UserInfo.UserId.ToString());
            // Same role rule as the store box: other users cannot change the receiving agent.
            if (CompanyClientGlobal.Root.CurrentUserRole.IsManager ||
                CompanyClientGlobal.Root.CurrentUserRole.IsStoreManager)
            {
                cbox_Agent.Enabled = true;
            }
            else
            {
                cbox_Agent.Enabled = false;
            }

            // With null, ShowHKeyState hides all three action buttons until a key loads.
            ShowHKeyState(null);

            this.DgvLend_Init();
            this.DgvAll_Init();
        }

        /// <summary>
        /// 钥匙状态相关的控件
        /// </summary>
        /// <param name="info"></param>
        private void ShowHKeyState(Evsaria.House.Erp.Common.Entity.HKey.HKeyInfo info)
        {
            // Every action button starts hidden and disabled and is re-enabled by state. but_ReAdd
            // takes the return-to-owner button's position; this works because the method never
            // shows both.
            but_Lend.Visible = false;
            but_Lend.Enabled = false;

            but_RevertHomeowner.Visible = false;
            but_RevertHomeowner.Enabled = false;

            but_ReAdd.Visible = false;
            but_ReAdd.Location = but_RevertHomeowner.Location;

            if (info == null)
            {
            }
            else
            {
                // Any loaded key shows the lend button, but it stays disabled unless the key is in
                // the store with a nonzero in-store count.
                but_Lend.Visible = true;

                if (info.HKeyState == HKeyStateEnum.InTheStore)
                {
                    but_RevertHomeowner.Visible = true;

                    // With 0 keys in the store nothing is enabled. With some but fewer than the
                    // total (e.g. 1 of 3) only lending is enabled. With all of them (3 of 3) both
                    // lending and returning to the owner are enabled, so returning to the owner
                    // requires every key to be back.
                    if (info.HKeyInStoreCount == 0)
                    {
                    }
                    else if (info.HKeyInStoreCount < info.HKeyCount)
                    {
                        but_Lend.Enabled = true;
                    }
                    else
                    {
                        but_Lend.Enabled = true;
                        but_RevertHomeowner.Enabled = true;
                    }
                }
                else if (info.HKeyState == HKeyStateEnum.RevertToHomeowner)
                {
                    // A key returned to the owner can only be registered again.
                    but_ReAdd.Visible = true;
                }
            }
        }

        private void ShowHKeyRecord(int hkeyId, int hkeyRecordId)
        {
            // Record id 0 opens the record dialog to create a new lend; a positive id opens that
            // record. If the dialog reports a change, this form marks itself updated and reloads
            // so the buttons and lend grid follow.
            using (HKeyRecordInfoForm form = new HKeyRecordInfoForm(hkeyId, hkeyRecordId))
            {
                form.LoadData();
                form.ShowDialog();

                if (form.IsUpdate)
                {
                    //修改情况
                    this.IsUpdate = true;
                    LoadData();
                }
            }
        }

        #region //数据获取操做

        private bool GetData(out Evsaria.House.Erp.Common.Entity.HKey.HKeyInfo info)
        {
            // Fields are checked in screen order and checking stops at the first failure. That
            // control gets focus and a message, and info stays null; on success info holds the
            // filled entity.
            info = null;
            Evsaria.House.Erp.Common.Entity.HKey.HKeyInfo data = new Evsaria.House.Erp.Common.Entity.HKey.HKeyInfo();

            data.CompanyId = CompanyClientGlobal.Root.JoinCompanyInfo.CompanyInfo.CompanyId;

            data.HKeyCode = txt_HKeyCode.Text.Trim();
            if (string.IsNullOrEmpty(data.HKeyCode))
            {
                ShowMessageFocus("请选择: 钥匙编号", txt_HKeyCode);
                return false;
            }

            data.ReceiveStoreId = ErpWinControlUtility.GetComboBoxValue<int>(cbox_Store);
            if (data.ReceiveStoreId < 1)
            {
                ShowMessageFocus("请选择: 收入门店", cbox_Store);
                return false;
            }

            data.ReceiveUserId = ErpWinControlUtility.GetComboBoxValue<int>(cbox_Agent);
            if (data.ReceiveUserId < 1)
            {
                ShowMessageFocus("请选择: 收入业务员", cbox_Agent);
                return false;
            }

            data.ReceiveTime = txt_ReceiveTime.Value;
            // A date earlier than ConvertUtils.MinDateTime counts as not chosen.
            if (data.ReceiveTime < ConvertUtils.MinDateTime)
            {
                ShowMessageFocus("请选择: 收入时间", txt_ReceiveTime);
                return false;
            }

            // The count must parse as an integer of at least 1, so "0", "-2" and "abc" are all
            // rejected.
            if (int.TryParse(txt_HKeyCount.Text,out data.HKeyCount) == false ||
                data.HKeyCount < 1)
            {
                ShowMessageFocus("请输入: 钥匙数量", txt_HKeyCount);
                return false;
            }

            data.Remark = txt_Remark.Text.Trim();

            // A new key sends id 0; an existing key sends its own id, so the same update call
            // serves both.
            data.HKeyId = this.HKeyId;

            //房源
            if (this.HouseId_FromHouseManager > 0)
            {
                // A house passed in from house management takes priority over the selector.
                // Otherwise the first selected house is used, and an empty selection gives 0,
                // which fails the check below.
                data.HouseId = this.HouseId_FromHouseManager;
            }
            else
            {
                Dictionary<int, string> selHouse = SelectHouseForm.GetSelmulContainerValue(smc_selectHouse);
                if (selHouse.Count > 0)
                {
                    data.HouseId = DictionaryUtils.GetFirst(selHouse).Key;
                }
                else
                {
                    data.HouseId = 0;
                }
            }

            if (data.HouseId < 1)
            {
                ShowMessageFocus("请选择: 所属房源", smc_selectHouse);
                return false;
            }

            // The current user is written as the adder on every save, including edits of an
            // existing key.
            data.AddUserId = CompanyClientGlobal.Root.CurrentCompanyUserInfo.UserInfo.UserId;

            info = data;

            return (info != null);
        }

        private void SetData(Evsaria.House.Erp.Common.Entity.HKey.HKeyInfo info, Hashtable houseInfo)
        {
            // A key with id 0 has no system number yet, so "-" is shown.
            label_SysNO.Text = (info.HKeyId == 0) ? "-" : info.SysNO;
            txt_HKeyCode.Text = info.HKeyCode;
            ErpWinControlUtility.SetComboBoxByValue(cbox_Store, info.ReceiveStoreId.ToString());
            ErpWinControlUtility.SetComboBoxByValue(cbox_Agent, info.ReceiveUserId.ToString());
            txt_ReceiveTime.Value = info.ReceiveTime;
            txt_HKeyCount.Text = info.HKeyCount.ToString();
            txt_Remark.Text = info.Remark;

            label_HKeyState.Text = Partner.Common.EnumText.Get<HKeyStateEnum>(info.HKeyState);
            // Shows the in-store count with the unit of measure appended;
            // txt_HKeyCount_TextChanged rewrites this label whenever the count text changes.
            label_HKeyInStoreCount.Text = info.HKeyInStoreCount.ToString()+ " 把";

            // The house summary is read through HashtableConvert. The display text is the system
            // number, a comma, then the area, building number, unit and doorplate joined with no
            // separators.
            HashtableConvert hash = new HashtableConvert(houseInfo);

            string houseName = string.Format("{0},{1}{2}{3}{4}",
               CompanyHouseData.CreateHouseSysNO(info.HouseId),
               hash.GetString("AreaName"),
               hash.GetString("BuildingNO"),
               hash.GetString("BuildingUnit"),
               hash.GetString("BuildingDoorplate"));

            Dictionary<int, string> selMulValue = new Dictionary<int, string>();
            selMulValue[info.HouseId] = houseName;
            SelectHouseForm.CombineContainer(this.smc_selectHouse, SpiderType.Gipms, selMulValue, 1);

            //钥匙状态相关的控件
            ShowHKeyState(info);

            if (info.AddUserId == CompanyClientGlobal.Root.CurrentCompanyUserInfo.UserInfo.UserId ||
                CompanyClientGlobal.Root.CurrentUserRole.IsStoreManager ||
                CompanyClientGlobal.Root.CurrentUserRole.IsManager)
            {
                this.button_submit.Visible = true;
            }
            else
            {
                this.button_submit.Visible = true;
            }
        }

        //数据加载
        public void LoadData()
        {
            // Only existing keys load; for HKeyId 0 the form keeps the defaults set in Init.
            if (HKeyId <= 0)
            {
            }
            else
            {
                Hashtable houseInfo = null;
                ErpRespArgsV3 respArgs = null;
                List<HKeyRecord> recordLendList = new List<HKeyRecord>(); //借的记录

                // The load action fills respArgs, HKeyInfo, houseInfo and the lend list, all
                // captured from this method, and the finish action reads them afterwards.
                HouseClient.Action actionLoadData = new HouseClient.Action(delegate()
                {
                    respArgs = ErpService.HKey_Info_Get(CompanyClientGlobal.Root.JoinCompanyInfo, this.HKeyId);

                    // Only an OK result fetches the house summary and the open lend records.
                    // UnExists shows a message, sets UnExists and closes; any other code closes
                    // without a message.
                    if (respArgs.GetResultCode() == ErpCodeEnum.OK)
                    {
                        this.HKeyInfo = respArgs.GetData<Erp.Common.Entity.HKey.HKeyInfo>("Info");

                        ErpService.House_TryGetSimpleInfo(CompanyClientGlobal.Root.JoinCompanyInfo,
                            this.HKeyInfo.HouseId, out houseInfo);

                        recordLendList = ErpService.HKey_Record_GetListLend(CompanyClientGlobal.Root.JoinCompanyInfo, this.HKeyId);
                    }
                    else if (respArgs.GetResultCode() == ErpCodeEnum.UnExists)
                    {
                        //提示之后直接关闭窗体
                        MessageBoxForm.Show("钥匙信息已经不存在.");
                        this.UnExists = true;
                        this.Close();
                    }
                    else
                    {
                        this.Close();
                    }
                });

                HouseClient.Action actionFinish = new HouseClient.Action(delegate()
                {
                    // A non-OK result leaves the controls untouched, because the load action has
                    // already asked the form to close.
                    if (respArgs.GetResultCode() != ErpCodeEnum.OK)
                    {
                        return;
                    }
                    this.SetData(this.HKeyInfo, houseInfo);
                    this.DgvLend_Bind(recordLendList);
                });

                CompanyClientGlobal.Root.AsynCall(this, this.panel_body, actionLoadData, actionFinish);
            }
        }

        #endregion

        private void DgvLend_Init()
        {
            // Row tags hold the HKeyRecord stored by DgvLend_AddRow. Double-clicking a data row
            // opens that record, and clicking the revert link asks to return that record's keys to
            // the store.
            this.dgv_recordlend.InitEnd();

            //双击事件
            dgv_recordlend.CellDoubleClick += new DataGridViewCellEventHandler(delegate(object sender, DataGridViewCellEventArgs e)
            {
                // RowIndex -1 is the header row.
                if (e.RowIndex > -1)
                {
                    HKeyRecord info = dgv_recordlend.Rows[e.RowIndex].Tag as HKeyRecord;
                    ShowHKeyRecord(HKeyId, info.HKeyRecordId);
                }
            });

            // 绑定 CellContentClick
            dgv_recordlend.CellContentClick += new DataGridViewCellEventHandler(delegate(object sender, DataGridViewCellEventArgs e)
            {
                //不是标题行
                if (e.RowIndex >= 0)
                {
                    if (dgv_recordlend.Columns[e.ColumnIndex].Name == Col_Lend_Revert.Name)
                    {
                        HKeyRecord info = dgv_recordlend.Rows[e.RowIndex].Tag as HKeyRecord;
                        // The grid is passed as sender, and HKey_Oper hands it on to AsynCall.
                        HKey_Oper(dgv_recordlend, HKeyOperTypeEnum.RevertToStore, info.HKeyRecordId);
                    }
                }
            });
        }

        private void DgvLend_Bind(List<HKeyRecord> list)
        {
            // The grid is shown only when there is at least one record. It is cleared before
            // rebinding so that reloads do not duplicate rows.
            this.dgv_recordlend.Visible = (list.Count > 0);
            this.dgv_recordlend.Rows.Clear();

            foreach (var item in list)
            {
                DgvLend_AddRow(item);
            }
        }

        private void DgvLend_AddRow(HKeyRecord item)
        {
            int rowNO = dgv_recordlend.Rows.Add();
            DataGridViewRow dataRow = dgv_recordlend.Rows[rowNO];

            // Lend operations show their name in red.
            if (item.OperType == HKeyOperTypeEnum.Lend)
            {
                dataRow.Cells[this.Col_Lend_OperType.Name].Style.ForeColor = Color.Red;
            }

            dataRow.Cells[this.Col_Lend_OperType.Name].Value = EnumText.Get<HKeyOperTypeEnum>(item.OperType);
            // A borrower from this company is shown by the display name looked up from the user
            // id; other borrowers use the stored name.
            if (item.LendCompanyType == HKeyCompanyTypeEnum.Our)
            {
                dataRow.Cells[this.Col_Lend_LendUser.Name].Value = CompanyClientGlobal.Root.GetCompanyUserDiaplayName(item.LendOurUserId);
            }
            else
            {
                dataRow.Cells[this.Col_Lend_LendUser.Name].Value = item.LendOtherUserName;
            }
            dataRow.Cells[this.Col_Lend_LendHKeyCount.Name].Value = item.LendHKeyCount;
            dataRow.Cells[this.Col_Lend_LendTime.Name].Value = ConvertUtils.ToDateTimeToYYYYMMDDString(item.LendTime);
            // Fixed link text; the click handler acts on the row's tag, not on this value.
            dataRow.Cells[this.Col_Lend_Revert.Name].Value = "归还";

            dataRow.Tag = item;
        }

        /// <summary>
        /// Loads the full history only for an existing key. It runs every time the record tab is
        /// selected, so the grid is refreshed on each visit.
        /// </summary>
        public void LoadDataRecordAll()
        {
            if (HKeyId <= 0)
            {
            }
            else
            {
                List<HKeyRecord> list = new List<HKeyRecord>();

                HouseClient.Action actionLoadData = new HouseClient.Action(delegate()
                {
                    list = ErpService.HKey_Record_GetListAll(CompanyClientGlobal.Root.JoinCompanyInfo, this.HKeyId);
                });

                HouseClient.Action actionFinish = new HouseClient.Action(delegate()
                {
                    DgvAll_Bind(list);
                });

                CompanyClientGlobal.Root.AsynCall(this, this.panel_body, actionLoadData, actionFinish);
            }
        }

        private void DgvAll_Init()
        {
            // Both a double-click and a click on the record number link open the record dialog for
            // the row's tagged record.
            this.dgv_recordall.InitEnd();

            //双击事件
            dgv_recordall.CellDoubleClick += new DataGridViewCellEventHandler(delegate(object sender, DataGridViewCellEventArgs e)
            {
                if (e.RowIndex > -1)
                {
                    HKeyRecord info = dgv_recordall.Rows[e.RowIndex].Tag as HKeyRecord;
                    ShowHKeyRecord(HKeyId, info.HKeyRecordId);
                }
            });

            // 绑定 CellContentClick
            dgv_recordall.CellContentClick += new DataGridViewCellEventHandler(delegate(object sender, DataGridViewCellEventArgs e)
            {
                //不是标题行
                if (e.RowIndex >= 0)
                {
                    if (dgv_recordall.Columns[e.ColumnIndex].Name == Col_All_RecordId.Name)
                    {
                        HKeyRecord info = dgv_recordall.Rows[e.RowIndex].Tag as HKeyRecord;
                        ShowHKeyRecord(HKeyId, info.HKeyRecordId);
                    }
                }
            });
        }

        private void DgvAll_Bind(List<HKeyRecord> list)
        {
            // Clearing first keeps repeated tab visits from appending duplicate rows.
            this.dgv_recordall.Rows.Clear();

            foreach (var item in list)
            {
                DgvAll_AddRow(item);
            }
        }

        private void DgvAll_AddRow(HKeyRecord item)
        {
            int rowNO = dgv_recordall.Rows.Add();
            DataGridViewRow dataRow = dgv_recordall.Rows[rowNO];

            dataRow.Cells[this.Col_All_RecordId.Name].Value = item.SysNO;

            // A lend row has no return time yet, so it shows "-" there, with the operation in red.
            // A return-to-store row shows both dates, in green. Any other operation type shows "-"
            // in every borrower column.
            if (item.OperType == HKeyOperTypeEnum.Lend)
            {
                if (item.LendCompanyType == HKeyCompanyTypeEnum.Our)
                {
                    dataRow.Cells[this.Col_All_LendUser.Name].Value = CompanyClientGlobal.Root.GetCompanyUserDiaplayName(item.LendOurUserId);
                }
                else
                {
                    dataRow.Cells[this.Col_All_LendUser.Name].Value = item.LendOtherUserName;
                }
                dataRow.Cells[this.Col_All_LendHKeyCount.Name].Value = item.LendHKeyCount;
                dataRow.Cells[this.Col_All_LendTime.Name].Value = ConvertUtils.ToDateTimeToYYYYMMDDString(item.LendTime);
                dataRow.Cells[this.Col_All_RevertTime.Name].Value = "-";

                dataRow.Cells[this.Col_All_Oper.Name].Style.ForeColor = Color.Red;
            }
            else if (item.OperType == HKeyOperTypeEnum.RevertToStore)
            {
                if (item.LendCompanyType == HKeyCompanyTypeEnum.Our)
                {
                    dataRow.Cells[this.Col_All_LendUser.Name].Value = CompanyClientGlobal.Root.GetCompanyUserDiaplayName(item.LendOurUserId);
                }
                else
                {
                    dataRow.Cells[this.Col_All_LendUser.Name].Value = item.LendOtherUserName;
                }
                dataRow.Cells[this.Col_All_LendHKeyCount.Name].Value = item.LendHKeyCount;
                dataRow.Cells[this.Col_All_LendTime.Name].Value = ConvertUtils.ToDateTimeToYYYYMMDDString(item.LendTime);
                dataRow.Cells[this.Col_All_RevertTime.Name].Value = ConvertUtils.ToDateTimeToYYYYMMDDString(item.RevertTime);

                dataRow.Cells[this.Col_All_Oper.Name].Style.ForeColor = Color.Green;
            }
            else
            {
                dataRow.Cells[this.Col_All_LendUser.Name].Value = "-";
                dataRow.Cells[this.Col_All_LendHKeyCount.Name].Value = "-";
                dataRow.Cells[this.Col_All_LendTime.Name].Value = "-";
                dataRow.Cells[this.Col_All_RevertTime.Name].Value = "-";
            }

            // The operation column always receives the operation's text, whichever branch ran
            // above.
            dataRow.Cells[this.Col_All_Oper.Name].Value = EnumText.Get<HKeyOperTypeEnum>(item.OperType);
            dataRow.Tag = item;
        }

        //借钥匙
        private void but_Lend_Click(object sender, EventArgs e)
        {
            // Record id 0 makes the record dialog create a new lend.
            ShowHKeyRecord(HKeyId, 0);
        }

        //归还房主
        private void but_RevertHomeowner_Click(object sender, EventArgs e)
        {
            // Operations on the whole key pass record id 0; only a return to store names a
            // specific record.
            HKey_Oper(sender, HKeyOperTypeEnum.RevertToHomeowner, 0);
        }

        //重新登记入库
        private void but_ReAdd_Click(object sender, EventArgs e)
        {
            HKey_Oper(sender, HKeyOperTypeEnum.ReAdd, 0);
        }

        private void HKey_Oper(object sender, HKeyOperTypeEnum oper, int hkeyRecordId)
        {
            // Each supported operation first needs OK on its confirmation box. Cancel, or any
            // other operation type, returns without calling the server.
            if (oper == HKeyOperTypeEnum.RevertToStore)
            {
                if (System.Windows.Forms.MessageBox.Show("确认钥匙已经归还门店了吗?", "确认", MessageBoxButtons.OKCancel) ==
                    DialogResult.OK)
                {
                }
                else
                {
                    return;
                }
            }
            else if (oper == HKeyOperTypeEnum.RevertToHomeowner)
            {
                if (System.Windows.Forms.MessageBox.Show("确认钥匙已经归还房主了吗?", "确认", MessageBoxButtons.OKCancel) ==
                    DialogResult.OK)
                {
                }
                else
                {
                    return;
                }
            }
            else if (oper == HKeyOperTypeEnum.ReAdd)
            {
                if (System.Windows.Forms.MessageBox.Show("确认已经拿到钥匙重新入库吗?", "确认", MessageBoxButtons.OKCancel) ==
                    DialogResult.OK)
                {
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }

            // Starts as ServerError so the finish action reports failure if the load action never
            // assigns a result.
            ErpCodeEnum result = ErpCodeEnum.ServerError;

            HouseClient.Action actionLoadData = new HouseClient.Action(delegate()
            {
                if (oper == HKeyOperTypeEnum.RevertToStore)
                {
                    result = ErpService.HKey_Oper_RevertToStore(CompanyClientGlobal.Root.JoinCompanyInfo, HKeyId, hkeyRecordId);
                }
                else if (oper == HKeyOperTypeEnum.RevertToHomeowner)
                {
                    result = ErpService.HKey_Oper_RevertToHomeowner(CompanyClientGlobal.Root.JoinCompanyInfo, HKeyId);
                }
                else if (oper == HKeyOperTypeEnum.ReAdd)
                {
                    result = ErpService.HKey_Oper_ReAdd(CompanyClientGlobal.Root.JoinCompanyInfo, HKeyId);
                }
            });

            HouseClient.Action actionFinish = new HouseClient.Action(delegate()
            {
                // On success, IsUpdate tells the caller to refresh, and LoadData refreshes the
                // state, counts and lend grid here.
                if (result == ErpCodeEnum.OK)
                {
                    IsUpdate = true;
                    ShowMessage("操做成功", but_RevertHomeowner);
                    LoadData();
                }
                else
                {
                    ShowMessage("操做失败", but_ReAdd);
                }
            });

            CompanyClientGlobal.Root.AsynCall(sender, this.panel_body, actionLoadData, actionFinish);
        }

        //保存
        private void button_Save_Click(object sender, EventArgs e)
        {
            try
            {
                Evsaria.House.Erp.Common.Entity.HKey.HKeyInfo requestInfo = null;
                // Nothing is sent unless GetData passes every validation step.
                if (GetData(out requestInfo))
                {
                    ErpCodeEnum result = ErpCodeEnum.ServerError;

                    HouseClient.Action actionLoadData = new HouseClient.Action(delegate()
                    {
                        // requestInfo is passed by ref, so after the call it may be a different
                        // object; on success that object becomes HKeyInfo.
                        result = ErpService.HKey_Info_Update(CompanyClientGlobal.Root.JoinCompanyInfo, ref requestInfo);
                    });

                    HouseClient.Action actionFinish = new HouseClient.Action(delegate()
                    {
                        if (result == ErpCodeEnum.OK)
                        {
                            this.HKeyInfo = requestInfo;
                            this.IsUpdate = true;
                            this.ShowMessage("保存成功", this.button_submit);
                            this.Close();
                        }
                        else if (result == ErpCodeEnum.Exists)
                        {
                            this.ShowMessage(string.Format("房源 [{0}] 已经绑定了钥匙,保存失败.", CompanyHouseData.CreateHouseSysNO(requestInfo.HouseId)), this.button_submit);
                        }
                        else
                        {
                            this.ShowMessage("保存失败", this.button_submit);
                        }
                    });

                    CompanyClientGlobal.Root.AsynCall(sender, this.panel_body, actionLoadData, actionFinish);
                }
            }
            catch (Exception ex)
            {
                ShowMessage("操做失败:" + ex.Message, button_submit);
            }
        }

        private void erpTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting the record tab reloads the history each time.
            if (erpTabControl1.SelectedTab.Name == tabPage_record.Name)
            {
                this.LoadDataRecordAll();
            }
        }

        private void txt_HKeyCount_TextChanged(object sender, EventArgs e)
        {
            int count = 0;
            // Text that does not parse leaves count at 0, so typing "abc" shows "0 把" in the
            // in-store label.
            int.TryParse(txt_HKeyCount.Text, out count);
            this.label_HKeyInStoreCount.Text = count.ToString() + " 把";
        }
    }
}
