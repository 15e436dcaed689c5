/*
 * Shows registered keys in a paged grid, filtered by store, agent, house data type, key state and
 * one keyword field, and opens key or house dialogs from the rows. Init wires the search panel,
 * combo boxes and grid events once. Every load goes through LoadData: GetSearchArgs rebuilds the
 * shared request _req from the controls and redraws the condition chips, then a page is fetched
 * asynchronously and the grid is refilled. Closing a chip resets its control in RemoveSearchArgs
 * before reloading, so the next request no longer carries that filter.
 */
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity.HKey;
using Evsaria.House.Erp.ErpControl;
using HouseClient;
using HouseClient.WebInfoExtracter;
using Partner.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PridaRel.Client.Common;

namespace Evsaria.House.Erp.Ui.HKey
{
    public partial class HKListForm : DataListBaseForm
    {
        /// <summary>
        /// One request object serves every load, and its Args, paging and OrderBy persist between
        /// calls. That is why GetSearchArgs overwrites each filter key on every load instead of
        /// setting only the active ones.
        /// </summary>
        private ErpPageListReq _req = new ErpPageListReq(new ErpReqArgsV3());

        public HKListForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because Init reads and wires the controls it
            // creates.
            Init();
        }

        #region 页面操作
        /// <summary>
        /// 显示钥匙信息
        /// </summary>
        /// <param name="hkeyId"></param>
        private void ShowHKeyInfo(int hkeyId)
        {
            // The add button passes id 0; the grid handlers pass an existing key's id. Only a
            // change reported through IsUpdate triggers a reload, which reuses the current filters
            // and pager page.
            using (var frm = HKeyInfoForm.CreateByHKeyManager(hkeyId))
            {
                frm.LoadData();
                frm.ShowDialog();
                if (frm.IsUpdate)
                {
                    LoadData();
                }
            }
        }
        #endregion

        #region  初始化

        private void Init()
        {
            _panel_left_top_visible = false;
            _panel_left_bottom_visible = false;
            panel_left_Search.DD_SetSearchButtonDepend(this.txt_Keyword);
            panel_left_Search.DD_SearchHandler = () => { this.pager.PageIndex = 1; LoadData(); };
            panel_left_Search.DD_ClosedHandler += (item) =>
            {
                RemoveSearchArgs(item);
                LoadData();
            };
            InitFunctionPanel();//初始化表头
            Dgv_Init();//初始化表格
            InitStore();
            InitAgent();
            ErpWinControlUtility.BindHouseDataType(cbox_DataType, true);
            ErpWinControlUtility.BindComboBoxByEnum<HKeyStateEnum>(cbox_HKeyState, true, 0);
            // Selecting the first entry makes GetSearchArgs map the keyword to HKeyCode until the
            // user picks another field.
            this.cbox_Keyword.SelectedIndex = 0;
        }

        #region 业务员下拉框

        private void InitStore()
        {
            ErpWinControlUtility.BindStore(cbox_Store, CompanyClientGlobal.Root.StoreList, "全部");
            // Rebinds the agent list whenever the store changes, which replaces the current agent
            // selection. A positive store id lists only that store's active users; 0 lists all
            // active users.
            cbox_Store.SelectedIndexChanged += (sender, e) =>
            {
                var list = new List<CompanyUserInfo>();
                var intStoreId = ErpWinControlUtility.GetStore(cbox_Store);
                if (intStoreId > 0)
                {
                    list = CompanyClientGlobal.Root.GetActiveCompanyUserInfoListByStoreId(intStoreId);
                }
                else
                {
                    list = CompanyClientGlobal.Root.GetActiveCompanyUserInfoList();
                }
                ErpWinControlUtility.BindCompanyUser(
                    cbox_Agent, list, "全部");
            };
        }

        private void InitAgent()
        {
            ErpWinControlUtility.BindCompanyUser(
                this.cbox_Agent, CompanyClientGlobal.Root.GetActiveCompanyUserInfoList(), "全部");
        }
        #endregion

        /// <summary>
        /// 初始化表头
        /// </summary>
        private void InitFunctionPanel()
        {
            _functionPanel_buttonList[0].Add(but_add);
            Layout_FunctionButton();
        }

        /// <summary>
        /// 删除搜索条件
        /// </summary>
        /// <param name="item"></param>
        private void RemoveSearchArgs(ErpSearchPanel.DD_ConditionItem item)
        {
            // Each key matches the key GetSearchArgs gave the chip, and "clear" resets every
            // control to its first entry. The "OrderBy" chip matches none of these keys, so
            // closing it just reloads with the same order.
            if (item.Key == "ReceiveStoreId" || item.Key == "clear")
            {
                cbox_Store.SelectedIndex = 0;
            }
            if (item.Key == "AgentUserId" || item.Key == "clear")
            {
                cbox_Agent.SelectedIndex = 0;
            }
            if (item.Key == "DataType" || item.Key == "clear")
            {
                cbox_DataType.SelectedIndex = 0;
            }
            if (item.Key == "HKeyState" || item.Key == "clear")
            {
                cbox_HKeyState.SelectedIndex = 0;
            }
            // The four keyword keys share one text box, so closing any of their chips empties it.
            if (item.Key == "HKeyCode" ||
                item.Key == "HouseCode" ||
                item.Key == "TCTel" ||
                item.Key == "AreaName" ||
                item.Key == "clear")
            {
                txt_Keyword.Text = string.Empty;
            }

        }

        /// <summary>
        /// 获取搜索条件
        /// </summary>
        private void GetSearchArgs()
        {
            //搜索条件
            _req.PageSize = CompanyUserHousePageSize.PageSize;
            // The page index is read from the pager on every load, so closing a chip keeps the
            // current page; the search button goes back to the first.
            _req.PageIndex = this.pager.PageIndex;
            var itemList = new List<ErpSearchPanel.DD_ConditionItem>();
            // The store id is written to Args even when it is 0, so a value from an earlier load
            // is overwritten. A chip is added only for a positive id.
            int intStoreId = ErpWinControlUtility.GetComboBoxValue<int>(cbox_Store);
            _req.Args.Set("ReceiveStoreId", intStoreId);
            if (intStoreId > 0)
            {
                itemList.Add(ErpSearchPanel.DD_ConditionItem.Create(
                    1, "ReceiveStoreId", this.cbox_Store.Text));
            }
            int intAgentUserId = ErpWinControlUtility.GetComboBoxValue<int>(cbox_Agent);
            _req.Args.Set("AgentUserId", intAgentUserId);
            if (intAgentUserId > 0)
            {
                itemList.Add(ErpSearchPanel.DD_ConditionItem.Create(
                    2, "AgentUserId", this.cbox_Agent.Text));
            }
            var houseType = ErpWinControlUtility.GetComboBoxValue<HouseDataType>(cbox_DataType);
            _req.Args.Set("DataType", houseType);
            // The value is always sent, but a chip appears only when it is a defined HouseDataType
            // member.
            if (ConvertUtils.IsEnumDefined<HouseDataType>(houseType))
            {
                itemList.Add(ErpSearchPanel.DD_ConditionItem.Create(
                 3, "DataType", "房源类型:" + HouseDataTypeEnumText.GetText(houseType)));
            }
            var hkState = ErpWinControlUtility.GetComboBoxValue<HKeyStateEnum>(cbox_HKeyState);
            _req.Args.Set("HKeyState", hkState);
            if (ConvertUtils.IsEnumDefined<HKeyStateEnum>(hkState))
            {
                itemList.Add(ErpSearchPanel.DD_ConditionItem.Create(
                    4, "HKeyState", "钥匙状态:" + EnumText.Get<HKeyStateEnum>(hkState)));
            }
            // Maps the selected label to an argument name by substring. For example, "房主电话后4位:"
            // contains "房主电话" and gives TCTel. If no label matches, strKeyName stays empty.
            string strKeyName = string.Empty;
            var strCboxText = this.cbox_Keyword.Text;
            if (FFHelper.ContainsString(strCboxText, "钥匙编号"))
            {
                strKeyName = "HKeyCode";
            }
            else if (FFHelper.ContainsString(strCboxText, "房源编号"))
            {
                strKeyName = "HouseCode";
            }
            else if (FFHelper.ContainsString(strCboxText, "房主电话"))
            {
                strKeyName = "TCTel";
            }
            else if (FFHelper.ContainsString(strCboxText, "小区名称"))
            {
                strKeyName = "AreaName";
            }
            var strKeyValue = this.txt_Keyword.Text;
            // All four keyword arguments are blanked first, so switching from 钥匙编号 to 小区名称 cannot
            // leave the old HKeyCode value in the shared request.
            foreach (var strOldKey in new[] { "HKeyCode", "HouseCode", "TCTel", "AreaName" })
            {
                _req.Args.Set(strOldKey, string.Empty);
            }
            _req.Args.Set(strKeyName, strKeyValue);
            if (!string.IsNullOrEmpty(strKeyValue))
            {
                // The chip text joins the field label and the value, for example "小区名称:" followed
                // by the typed text. Its key is strKeyName, which RemoveSearchArgs recognises and
                // uses to clear the text box.
                itemList.Add(ErpSearchPanel.DD_ConditionItem.Create(
                    5, strKeyName, strCboxText + strKeyValue));
            }
            // The default order is set only while none is present. Because _req persists, a later
            // OrderBy value survives every reload. The order chip is always shown.
            if (string.IsNullOrEmpty(_req.OrderBy))
            {
                _req.OrderBy = "AddTime_d";
                _req.OrderByText = "登记时间↓";
            }
            itemList.Add(ErpSearchPanel.DD_ConditionItem.Create(
                 99, "OrderBy", _req.OrderByText));
            this.panel_left_Search.DD_BindData(itemList);
        }

        /// <summary>
        /// 装载数据
        /// </summary>
        private void LoadData()
        {
            GetSearchArgs();
            ErpPageListResp resp = null;
            // resp is shared by both delegates: the first assigns it from the service, and the
            // second reads its page and data counts for the pager and its rows for the grid.
            CompanyClientGlobal.Root.AsynCall(dgv, panel_main,
              () =>
              {
                  resp = ErpService.HKey_Info_GetList(
               CompanyClientGlobal.Root.JoinCompanyInfo, _req);
              },
              () =>
              {
                  this.pager.SetPager(resp.PageCount, resp.DataCount);
                  //装载界面
                  Dgv_BindData(resp.GetDataList<Common.Entity.HKey.HKeyInfo>());
              });
        }
        #endregion

        #region 表格事件
        /// <summary>
        /// 初始化表格
        /// </summary>
        private void Dgv_Init()
        {
            dgv.InitEnd();
            Col_House.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;//全靠左
            // Double-clicking any data row opens that row's key. The header row reports index -1
            // and is ignored.
            dgv.CellDoubleClick += (sender, e) =>
            {
                if (e.RowIndex > -1)
                {
                    var item = dgv.Rows[e.RowIndex].Tag as HKeyInfo;
                    ShowHKeyInfo(item.HKeyId);
                }
            };
            // Only the two link columns react. The system-number column opens the key dialog, and
            // the house column opens the house form for the row's HouseId.
            dgv.CellContentClick += (sender, e) =>
            {
                if (e.RowIndex < 0)
                {
                    return;
                }
                if (dgv.Columns[e.ColumnIndex].Name == Col_HKeyId.Name)
                {
                    var item = dgv.Rows[e.RowIndex].Tag as HKeyInfo;
                    ShowHKeyInfo(item.HKeyId);
                    return;
                }
                if (dgv.Columns[e.ColumnIndex].Name == Col_House.Name)
                {
                    var item = dgv.Rows[e.RowIndex].Tag as HKeyInfo;
                    HouseClient.Body_HouseInfoForm.ShowUpdate(CompanyClientGlobal.Root, item.HouseId, null);
                    return;
                }

            };
        }

        /// <summary>
        /// 绑定表格数据
        /// </summary>
        /// <param name="itemList"></param>
        private void Dgv_BindData(List<Common.Entity.HKey.HKeyInfo> itemList)
        {
            // Rows are cleared and the grid Tag is replaced with a fresh DataGridViewTag before
            // the new page is added.
            dgv.Rows.Clear();
            dgv.Tag = new Common.DataGridViewTag();
            foreach (var item in itemList)
            {
                Dgv_AddRow(item);
            }
        }

        /// <summary>
        /// 添加单行表格数据
        /// </summary>
        /// <param name="item"></param>
        private void Dgv_AddRow(HKeyInfo item)
        {
            // Rows.Add() returns the new row's index, which is used to fetch the row itself.
            var row = dgv.Rows[dgv.Rows.Add()];
            row.Cells[Col_HKeyId.Name].Value = item.SysNO;
            row.Cells[Col_HKeyCode.Name].Value = item.HKeyCode;
            row.Cells[Col_House.Name].Value = item.HouseInfo + "   ";//解决拖动带来的显示不全
            row.Cells[Col_HKeyCount.Name].Value = item.HKeyCount;
            // A count above 0 is shown green; 0 or below is shown red.
            if (item.HKeyInStoreCount > 0)
            {
                row.Cells[Col_HKeyInStoreCount.Name].Style.ForeColor = Color.Green;
            }
            else
            {
                row.Cells[Col_HKeyInStoreCount.Name].Style.ForeColor = Color.Red;
            }
            row.Cells[Col_HKeyInStoreCount.Name].Value = item.HKeyInStoreCount;

            // Only InTheStore and RevertToHomeowner get a colour; other states keep the column's
            // default colour.
            if (item.HKeyState == HKeyStateEnum.InTheStore)
            {
                row.Cells[Col_HKeyState.Name].Style.ForeColor = Color.Green;
            }
            else if (item.HKeyState == HKeyStateEnum.RevertToHomeowner)
            {
                row.Cells[Col_HKeyState.Name].Style.ForeColor = Color.Red;
            }

            row.Cells[Col_HKeyState.Name].Value = EnumText.Get<HKeyStateEnum>(item.HKeyState);
            //门店
            row.Cells[Col_ReceiveStoreId.Name].Value = CompanyClientGlobal.Root.GetStoreInfo(item.ReceiveStoreId).StoreName;
            row.Cells[Col_ReceiveUserId.Name].Value = CompanyClientGlobal.Root.GetCompanyUserDiaplayName(item.ReceiveUserId);
            row.Cells[Col_ReceiveTime.Name].Value = ConvertUtils.ToDateTimeToYYYYMMDDString(item.ReceiveTime);
            // The click handlers read the HKeyInfo back from the row Tag to get HKeyId and
            // HouseId.
            row.Tag = item;

        }
        #endregion

        private void HKListForm_Load(object sender, EventArgs e)
        {
            // The first load runs on Load, after Init has bound every combo box that GetSearchArgs
            // reads.
            LoadData();
        }

        private void pager_PageIndexChanged(object sender, EventArgs e)
        {
            // GetSearchArgs reads the pager's new PageIndex, so this reload fetches the chosen
            // page with the current filters.
            LoadData();
        }

        private void but_add_Click(object sender, EventArgs e)
        {
            ShowHKeyInfo(0);
        }

        private void but_all_Click(object sender, EventArgs e)
        {
            dgv.SelectAll();
        }

        private void but_add_Click_1(object sender, EventArgs e)
        {
            ShowHKeyInfo(0);
        }
    }
}
