/*
 * Lets a user pick a selling scope for an ErpSelectMultipleContainer: the whole company, some
 * stores, or some salespeople. SetSelmulContainer binds the starting ids as ErpSelectedItem
 * entries. It also installs a click handler that opens this dialog, fills its three checked lists
 * from the container's current items through SetSelected, and, once the dialog closes, rebinds the
 * container with what GetSelected builds. The two Convert overloads translate between id lists and
 * items keyed "allcompany", "store"+id and "user"+id, looking stores and users up in
 * CompanyClientGlobal.Root. GetSelmulContainerValue reads the container's items back as ids.
 */
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.ErpControl.SelectMultiple;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HouseClient.WebInfoExtracter;
using PridaRel.Common.WinForm;

namespace Evsaria.House.Erp.Ui.UserManager
{
    /// <summary>
    /// 选择业务员
    /// </summary>
    public partial class SelectUserForm : DialogBaseForm
    {
        /// <summary>
        /// Private, so instances come only from the click handler set up in SetSelmulContainer.
        /// </summary>
        private SelectUserForm()
        {
            InitializeComponent();

        }

        #region SelectedList

        /// <summary>
        /// 用于 selmulcontainer 控件
        /// </summary>
        private void SetSelected(List<ErpSelectedItem> list)
        {
            bool allCompany = false;
            List<int> storeIdList = new List<int>();
            List<int> userIdList = new List<int>();
            Convert(list, out allCompany, out  storeIdList, out userIdList);
            //第二步：设置公司
            cbox_company.Items.Clear();
            // The company list is rebuilt with one "全公司" entry, so index 0 is always that entry,
            // and checking it means the whole company.
            cbox_company.Items.Add(new CheckedBoxItem() { Key = "1", Text = "全公司" });
            if (list.Count == 1 && list[0].Key == "allcompany")
            {
                cbox_company.SetItemChecked(0, true);
            }
            //第三步：设置门店
            cbox_store.Items.Clear();
            // Every store in Root gets a row whose Value holds its StoreInfo, so the check loop
            // below and GetSelected can read StoreId back.
            foreach (var s in CompanyClientGlobal.Root.StoreList)
            {
                StoreInfo ct = s;
                cbox_store.Items.Add(new CheckedBoxItem() { Key = ct.StoreId.ToString(), Text = ct.StoreName, Value = ct });
            }
            // A store row is checked when its id came from a "store" key in the incoming list.
            for (int i = 0; i < cbox_store.Items.Count; i++)
            {
                CheckedBoxItem item = (CheckedBoxItem)cbox_store.Items[i];
                StoreInfo storeInfo = item.Value as StoreInfo;
                if (storeIdList.Contains(storeInfo.StoreId))
                {
                    cbox_store.SetItemChecked(i, true);
                }
            }
            //第四步：设置业务员
            cbos_user.Items.Clear();
            // Only active company users get rows, so an incoming user who is not active has
            // nothing to check and is missing from the next GetSelected result.
            foreach (var s in CompanyClientGlobal.Root.GetActiveCompanyUserInfoList())
            {
                CompanyUserInfo ct = s;
                cbos_user.Items.Add(new CheckedBoxItem() { Key = ct.UserInfo.UserId.ToString(), Text = ct.UserInfo.UserName, Value = ct });
            }
            for (int i = 0; i < cbos_user.Items.Count; i++)
            {
                foreach (var item in list)
                {
                    CheckedBoxItem boxItem = (CheckedBoxItem)cbos_user.Items[i];
                    CompanyUserInfo companyInfo = boxItem.Value as CompanyUserInfo;
                    if (userIdList.Contains(companyInfo.UserInfo.UserId))
                    {
                        cbos_user.SetItemChecked(i, true);
                    }
                }
            }

        }

        /// <summary>
        /// 用于 selmulcontainer 控件
        /// </summary>
        private List<ErpSelectedItem> GetSelected()
        {
            bool allCompany = false;
            List<int> storeIdList = new List<int>();
            List<int> userIdList = new List<int>();
            // A checked company entry wins: store and user checks are then ignored, and the result
            // is the single "allcompany" item.
            if (cbox_company.CheckedItems.Count > 0)
            {
                allCompany = true;
            }
            else
            {
                for (int i = 0; i < cbox_store.CheckedItems.Count; i++)
                {
                    CheckedBoxItem item = (CheckedBoxItem)cbox_store.CheckedItems[i];
                    StoreInfo storeInfo = (StoreInfo)item.Value;
                    storeIdList.Add(storeInfo.StoreId);
                }

                List<CompanyUserInfo> userInfoList = new List<CompanyUserInfo>();
                for (int i = 0; i < cbos_user.CheckedItems.Count; i++)
                {
                    CheckedBoxItem item = (CheckedBoxItem)cbos_user.CheckedItems[i];
                    userInfoList.Add((CompanyUserInfo)item.Value);
                }
                //若有门店，则用选中的门店+门店下的业务员
                List<CompanyUserInfo> removeList = new List<CompanyUserInfo>();
                // For each checked user, isin tells whether the user's UserRelation.StoreId is one
                // of the checked stores. Users in a checked store are left out, since the store
                // entry stands for them. Users in unchecked stores go into removeList, and those
                // are the ids returned. Example: store 3 checked, user A in store 3 and user B in
                // store 5 checked, giving store3 and user B.
                foreach (CompanyUserInfo userInfo in userInfoList)
                {
                    bool isin = false;
                    foreach (int storeId in storeIdList)
                    {
                        if (userInfo.UserRelation.StoreId == storeId)
                        {
                            isin = true;
                        }
                    }
                    if (isin == false)
                    {
                        removeList.Add(userInfo);
                    }
                }
                foreach (CompanyUserInfo userInfo in removeList)
                {
                    userIdList.Add(userInfo.UserInfo.UserId);
                }
            }
            return Convert(allCompany, storeIdList, userIdList);
        }

        /// <summary>
        /// ID数据==》selmulcontainer控件用的SelectedItem数据
        /// </summary>
        private static List<ErpSelectedItem> Convert(bool allCompany, List<int> storeIdList, List<int> userIdList)
        {
            List<ErpSelectedItem> list = new List<ErpSelectedItem>();
            if (allCompany == true)
            {
                list.Add(new ErpSelectedItem()
                {
                    Key = "allcompany",
                    Value = CompanyClientGlobal.Root.JoinCompanyInfo.CompanyInfo,
                    Text = "全公司"
                });
            }
            else
            {
                foreach (int storeId in storeIdList)
                {
                    // Ids whose lookup returns null are skipped without notice, so unknown ids
                    // drop out of the result.
                    StoreInfo storeInfo = CompanyClientGlobal.Root.GetStoreInfo(storeId);
                    if (storeInfo == null)
                    {

                    }
                    else
                    {
                        // Example: Convert(false, [3], [7]) yields "store3" then "user7", stores
                        // always ahead of users, each only if its lookup succeeds.
                        list.Add(new ErpSelectedItem() { Key = "store" + storeInfo.StoreId, Value = storeInfo, Text = storeInfo.StoreName });
                    }
                }
                foreach (int userId in userIdList)
                {
                    CompanyUserInfo userInfo = CompanyClientGlobal.Root.GetCompanyUserInfo(userId);
                    if (userInfo == null)
                    {

                    }
                    else
                    {
                        list.Add(new ErpSelectedItem() { Key = "user" + userInfo.UserInfo.UserId, Value = userInfo, Text = userInfo.UserInfo.UserName });
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// selmulcontainer控件用的SelectedItem数据 ==》ID数据
        /// </summary>
        private static void Convert(List<ErpSelectedItem> list, out bool allCompany, out List<int> storeIdList, out List<int> userIdList)
        {
            allCompany = false;
            storeIdList = new List<int>();
            userIdList = new List<int>();

            // All-company is set only when it is the sole item; stores and users are still
            // collected from the list below.
            if (list.Count == 1 && list[0].Key == "allcompany")
            {
                allCompany = true;
            }


            foreach (ErpSelectedItem item in list)
            {
                // Keys are matched by substring, and an item whose key contains "store" must carry
                // a StoreInfo or the cast throws; the same holds for "user" and CompanyUserInfo
                // below.
                if (item.Key.ContainsString("store"))
                {
                    var info = (StoreInfo)item.Value;
                    storeIdList.Add(info.StoreId);
                }

            }
            foreach (ErpSelectedItem item in list)
            {
                if (item.Key.ContainsString("user"))
                {
                    var info = (CompanyUserInfo)item.Value;
                    userIdList.Add(info.UserInfo.UserId);
                }

            }
        }

        public static void SetSelmulContainer(ErpSelectMultipleContainer selmulContainer, bool allCompany, List<int> storeIdList, List<int> userIdList)
        {
            selmulContainer.linklab_sel.Text = "选择业务员";
            // The container shows the starting ids before the dialog is ever opened.
            List<ErpSelectedItem> list = Convert(allCompany, storeIdList,
             userIdList);
            selmulContainer.BindData(list);
            selmulContainer.SelectClickedHandler = () =>
            {
                using (SelectUserForm f = new SelectUserForm())
                {
                    // Seeding from the container's current items means reopening the dialog shows
                    // the previous picks.
                    f.SetSelected(selmulContainer.DD_SelectedList);
                    f.ShowDialog();
                    // The selection is read after ShowDialog returns, whatever way the dialog was
                    // closed, and before the using block disposes the form.
                    List<ErpSelectedItem> list0 = f.GetSelected();
                    selmulContainer.BindData(list0);
                }

            };

        }

        public static void GetSelmulContainerValue(ErpSelectMultipleContainer selmulContainer, out bool allCompany, out List<int> storeIdList,
            out List<int> userIdList)
        {
            // No lookups happen here; ids come straight from the Value objects already bound in
            // the container.
            Convert(selmulContainer.DD_SelectedList, out  allCompany, out  storeIdList,
           out  userIdList);
        }
        #endregion

        private void button_Save_Click(object sender, EventArgs e)
        {
            // Only closes the dialog; the caller in SetSelmulContainer reads the checked lists
            // afterwards.
            Close();
        }


    }
}
