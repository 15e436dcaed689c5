/*
 * Dialog that lists the stores the current user has joined or been invited to. From it the user
 * can enter an active store, accept or reject a pending invitation, or create a new store. The
 * constructor fills the grid from the cached list in CompanyClientGlobal. The refresh link, a
 * successful creation and a successful accept or refuse each refetch that list before rebuilding
 * the grid. Each row's Tag holds its JoinCompanyInfo and each link cell's Tag holds an action
 * word, which the click handler reads to decide what to do. Choosing enter stores the row's info
 * in the public SelectedJoinCompanyInfo field and closes the form.
 */
using System;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using HouseClient;
using Partner.Common;

namespace Evsaria.House.Erp
{
    public partial class CompanyListForm : Ui.ErpBaseForm
    {
        public System.Windows.Forms.Control InvokeControl = null;
        public CompanyListForm(System.Windows.Forms.Control invokeControl)
        {
            InitializeComponent();
            this.InvokeControl = invokeControl;
            this.Icon = HouseClient.ResourceManager.Icon;

            this.Text = "我的门店";
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;

            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

            // Rows come only from LoadData, so the blank new-row line is turned off, and headers
            // are hidden so the grid reads as a plain list.
            this.dgv.AllowUserToAddRows = false;
            this.dgv.ColumnHeadersVisible = false;
            this.dgv.RowHeadersVisible = false;

            this.label_Msg.Text = "";
            // CellContentClick fires only when a cell's content, such as the link text, is
            // clicked, not anywhere in the cell.
            dgv.CellContentClick += new DataGridViewCellEventHandler(Dgv_CellClick);
            // Passing true reads the cached JoinCompanyList as it is, so opening the form makes no
            // InitJoinCompanyList call.
            LoadData(true);
        }

        private void linkLabel_Ref_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passing false makes LoadData call CompanyClientGlobal.InitJoinCompanyList before it
            // rebuilds the grid.
            LoadData(false);

        }
        private void button_Create_Click(object sender, EventArgs e)
        {
            try
            {
                string storeName = this.textBox_StoreName.Text;
                // Only names of 3 to 20 characters pass. For example, "AB" (2 characters) or a
                // 21-character name stops here with the message, before any service call.
                if (string.IsNullOrEmpty(storeName) || storeName.Length < 3 || storeName.Length > 20)
                {
                    this.label_Msg.Text = "门店名称错误.";
                    return;
                }

                // Only the four listed codes set a message; any other returned code leaves the
                // form as it is.
                ErpCodeEnum result = ErpService.CreateCompany(storeName);
                switch (result)
                {
                    case ErpCodeEnum.OK:
                        {
                            this.label_Msg.Text = "";
                            this.textBox_StoreName.Text = "";
                            ShowMessage("创建成功", button_Create);
                            // After a success the form switches to the first tab and reloads the
                            // store list from the service.
                            this.tabControl1.SelectedIndex = 0;
                            this.LoadData(false);

                            return;
                        }
                    case ErpCodeEnum.BadRequest:
                        {
                            this.label_Msg.Text = "参数错误";
                            return;
                        }
                    case ErpCodeEnum.ReachLimit:
                        {
                            this.label_Msg.Text = "您创建的门店数量已经达到上限";
                            return;
                        }
                    case ErpCodeEnum.ServerError:
                        {
                            this.label_Msg.Text = "未知错误,请联系客服";
                            return;
                        }
                }
            }
            catch (Exception ex)
            {
                 // Exceptions thrown from CreateCompany are shown in a message next to the create
                 // button instead of escaping the click handler.
                 ShowMessage("操做失败:" + ex.Message, button_Create);
            }
        }

        private void Dgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only link cells go further; a click on a text cell such as the store name yields
                // null and does nothing.
                DataGridViewLinkCell cell = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewLinkCell;
                if (cell != null)
                {
                    string tag = cell.Tag.ToString();
                    string clickedColumn = dgv.Columns[e.ColumnIndex].Name;
                    JoinCompanyInfo joinCompanyInfo = dgv.Rows[e.RowIndex].Tag as JoinCompanyInfo;
                    // The action word set by LoadData decides the branch: enter selects the store
                    // and closes the form, while agree and refuse call the invite services. Any
                    // other tag is ignored.
                    switch (tag)
                    {
                        case "enter":
                            this.SelectedJoinCompanyInfo = joinCompanyInfo;
                            this.Close();
                            break;
                        case "agree":
                            AgreeJoinStor(joinCompanyInfo);
                            break;
                        case "refuse":
                            RefuseJoinStor(joinCompanyInfo);
                            break;


                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage("操做失败:" + ex.Message, linkLabel_Ref);
            }
        }
        private void LoadData(bool fromCache)
        {
            try
            {
                // With fromCache false the shared list is fetched again first; either way the grid
                // is then rebuilt from CompanyClientGlobal.JoinCompanyList.
                if (fromCache==false)
                {
                    CompanyClientGlobal.InitJoinCompanyList();
                }
               
                // Clearing first stops a reload from appending the same stores a second time.
                this.dgv.Rows.Clear();
                foreach (JoinCompanyInfo joinCompanyInfo in CompanyClientGlobal.JoinCompanyList)
                {
                    int index = this.dgv.Rows.Add();
                    DataGridViewRow dgvr_Current = this.dgv.Rows[index];
                    dgvr_Current.Cells[this.Column_StoreName.Name].Value = joinCompanyInfo.CompanyInfo.DisplayName;
                    // Active members get one enter link, and pending (Wait) members get agree and
                    // refuse links. A row with any other status shows only the store name but
                    // still carries its info in the Tag.
                    if (joinCompanyInfo.CompanyUserIndex.UserStatus == CompanyUserStatusEnum.Active)
                    {
                        dgvr_Current.Cells[this.Column_Button1.Name].Value = "进入";
                        dgvr_Current.Cells[this.Column_Button1.Name].Tag = "enter";
                        dgvr_Current.Cells[this.Column_Button2.Name].Value = null;
                    }
                    else if (joinCompanyInfo.CompanyUserIndex.UserStatus == CompanyUserStatusEnum.Wait)
                    {
                        dgvr_Current.Cells[this.Column_Button1.Name].Value = "同意加入";
                        dgvr_Current.Cells[this.Column_Button1.Name].Tag = "agree";
                        dgvr_Current.Cells[this.Column_Button2.Name].Value = "拒绝加入";
                        dgvr_Current.Cells[this.Column_Button2.Name].Tag = "refuse";
                    }
                    // The row keeps its JoinCompanyInfo so the click handler can pass it straight
                    // to the service calls without looking it up.
                    dgvr_Current.Tag = joinCompanyInfo;
                }
            }
            catch (Exception ex)
            {
                ShowMessage("操做失败:" + ex.Message, linkLabel_Ref);
            }
        }
        private void AgreeJoinStor(JoinCompanyInfo joinCompanyInfo)
        {
           
            // There is no try here, so an exception from the service reaches the catch in
            // Dgv_CellClick, which calls this method.
            ErpCodeEnum result =ErpService.UserInvite_Agree(joinCompanyInfo,HouseGlobal.CurrentUser.UserId);
            if (result == ErpCodeEnum.OK)
            {
                this.LoadData(false);
            }
            else
            {
                // The failure text comes from EnumText for the returned code, and the list is not
                // reloaded in that case.
                ShowMessage("操作失败:" + EnumText.Get<ErpCodeEnum>(result), linkLabel_Ref);
            }
        }
        private void RefuseJoinStor(JoinCompanyInfo joinCompanyInfo)
        {
           // This works the same way as AgreeJoinStor, but it calls the refuse service; the list
           // is reloaded only when the result is OK.
           ErpCodeEnum result= ErpService.UserInvite_Refuse(joinCompanyInfo, HouseGlobal.CurrentUser.UserId);
            if (result == ErpCodeEnum.OK)
            {
                this.LoadData(false);
            }
            else
            {
                ShowMessage("操作失败:" + EnumText.Get<ErpCodeEnum>(result), linkLabel_Ref);
            }
        }
    }
   
}
