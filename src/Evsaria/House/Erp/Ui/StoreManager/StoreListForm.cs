using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using Partner.Common;

namespace Evsaria.House.Erp.Ui.StoreManager
{
    /// <summary>
    /// 门店管理:门店列表,新建、修改、删除门店
    /// </summary>
    public class StoreListForm : ErpPageForm
    {
        public StoreListForm(CompanyPageForm root)
            : base(root, false)
        {
            AddButton("新建门店", delegate(object sender, EventArgs e) { Edit(sender, new StoreInfo()); });
            AddButton("修改", delegate(object sender, EventArgs e)
            {
                StoreInfo store = Selected<StoreInfo>(sender);
                if (store != null) { Edit(sender, store); }
            });
            AddButton("删除", Delete_Click);
            AddButton("刷新", delegate { LoadData(); });
            AddColumn("Col_StoreId", "门店编号");
            AddColumn("Col_StoreName", "门店名称");
            AddColumn("Col_Manager", "店长");
            AddColumn("Col_UserCount", "员工数");
            AddColumn("Col_HouseCount", "房源数");
            AddColumn("Col_Address", "地址");
            LoadData();
        }

        public override void LoadData()
        {
            Root.AsynCall(Grid, MainPanel, () => Root.LoadStoreUnSafe(), () =>
            {
                Grid.Rows.Clear();
                foreach (StoreInfo store in Root.StoreList)
                {
                    AddRow(store, StoreInfo.CreateSysNO(store.StoreId), store.StoreName, Root.FormatAgentDisplayName(store.StoreManagerUserId, ""),
                        store.UserCount, store.HouseDataCount, store.Address);
                }
                Grid.InitEnd();
            });
        }

        private void Edit(object sender, StoreInfo store)
        {
            TextBox name = new TextBox() { Text = store.StoreName };
            TextBox address = new TextBox() { Text = store.Address };
            ComboBox manager = new ComboBox();
            ErpWinControlUtility.BindCompanyUser(manager, store.StoreId > 0 ? Root.GetActiveCompanyUserInfoListByStoreId(store.StoreId) : null, "无");
            ErpWinControlUtility.SetComboBoxByValue(manager, store.StoreManagerUserId.ToString());
            using (ErpFieldsForm form = new ErpFieldsForm(store.StoreId > 0 ? "修改门店" : "新建门店"))
            {
                form.AddField("门店名称", name);
                form.AddField("地址", address);
                form.AddField("店长", manager);
                if (!form.ShowOk())
                {
                    return;
                }
            }
            if (name.Text.Trim().Length == 0)
            {
                ShowMessage("请输入: 门店名称", sender);
                return;
            }
            store.CompanyId = Root.JoinCompanyInfo.CompanyInfo.CompanyId;
            store.StoreName = name.Text.Trim();
            store.Address = address.Text.Trim();
            store.StoreManagerUserId = ErpWinControlUtility.GetCompanyUser(manager);
            ErpCodeEnum code = ErpCodeEnum.ServerError;
            StoreInfo saved;
            Root.AsynCall(sender, MainPanel, () => ErpService.Store_Update(store, Root.JoinCompanyInfo, out code, out saved), () => Done(sender, code));
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            StoreInfo store = Selected<StoreInfo>(sender);
            if (store == null || MessageBox.Show("删除门店: " + store.StoreName + "?", "删除门店", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            ErpCodeEnum code = ErpCodeEnum.ServerError;
            Root.AsynCall(sender, MainPanel, () => code = ErpService.Store_Delete(store.StoreId, Root.JoinCompanyInfo), () => Done(sender, code));
        }

        private void Done(object sender, ErpCodeEnum code)
        {
            if (code == ErpCodeEnum.OK)
            {
                LoadData();
            }
            else
            {
                ShowMessage("操作失败:" + EnumText.Get<ErpCodeEnum>(code), sender);
            }
        }
    }
}
