/*
 * Lets the company's current creator hand that role to another active member. The constructor
 * builds the grid and fills it from Root's user dictionary. Only users whose status is OK and who
 * are not the current creator are listed. The checkbox column acts as a single choice. On click,
 * the handler checks the selection and the password, calls UpdateCreateUser through Root.AsynCall,
 * and reloads Root on success.
 */
using System;
using System.Windows.Forms;

using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity;
using Partner.Common;
using HouseClient;
using Evsaria.House.Erp.ErpControl;

namespace Evsaria.House.Erp.Ui.CompanyManager
{
    public partial class ChangeCreateUserForm : ErpBaseForm
    {
        /// <summary>
        /// Supplies the user dictionary, the company info, the async helper and the reload. It is
        /// assigned before DataGridViewBindData, which reads it.
        /// </summary>
        public CompanyPageForm Root = null;

        public ChangeCreateUserForm(CompanyPageForm root)
        {
            InitializeComponent();

            this.Root = root;

            Init();
 

            DataGridViewBindData();
 
        }
 
        private void Init()
        {
            InitFormStyle();

            Common.ErpWinFormStyle.ErpDataGridView.InitDataGridView(this.dataGridView);
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Clears every checkbox and then ticks the clicked one, so at most one row is selected
            // at a time.
            this.dataGridView.CellContentClick += (sender, e) =>
            {
                if (e.RowIndex >= 0 && this.dataGridView.Columns[e.ColumnIndex].Name == Col_CBox.Name)
                {
                    foreach (DataGridViewRow row in this.dataGridView.Rows)
                    {
                        if (row.Index < 0) continue;
                        row.Cells[e.ColumnIndex].Value = false;
                    }
                    this.dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = true;

                }
            };

        }
        private void DataGridViewBindData()
        {
            // Clears the rows first so that binding again does not add duplicate rows.
            this.dataGridView.Rows.Clear();

            foreach (CompanyUserInfo item in  Root.CompanyUserDic.Values)
            {
                if (item.CompanyUserIndex.UserStatus == CompanyUserStatusEnum.OK)
                {
                    if (item.CompanyUserIndex.UserId != Root.JoinCompanyInfo.CompanyInfo.CreateUserId)
                    {
                        AddDataGridViewRow(item);
                    }
                }
            }
        }
        private void AddDataGridViewRow(CompanyUserInfo companyUserInfo)
        {
            DataGridViewRow row = this.dataGridView.Rows[this.dataGridView.Rows.Add()];
            row.Cells[this.Col_DisplayName.Name].Value = companyUserInfo.UserInfo.DisplayName;
            row.Cells[this.Col_MobileNO.Name].Value = companyUserInfo.UserInfo.MobileNO;
            // The row keeps its user object in Tag, and GetSelectedCompanyUserInfo reads it back
            // from there.
            row.Tag = companyUserInfo;
        }

 
        private void InitFormStyle()
        {
      
        }

 
        /// <summary>
        /// Returns the Tag of the first row whose checkbox value prints as "True", which is how a
        /// true bool prints. It returns null when no row is ticked.
        /// </summary>
        private CompanyUserInfo GetSelectedCompanyUserInfo()
        {
            CompanyUserInfo result = null;

            foreach (DataGridViewRow row in this.dataGridView.Rows)
            {
                if (row.Index < 0) continue;

                string val = string.Empty;
                if (row.Cells[this.Col_CBox.Name].Value == null) continue;
                val = row.Cells[this.Col_CBox.Name].Value.ToString();
               
                if (val == "True")
                {
                    result = row.Tag as CompanyUserInfo;
                   break;
                }

            }

            return result;
        }

        private void button_Delete_Click(object sender, EventArgs e)
        {

            try
            {

                var companyUserInfo = GetSelectedCompanyUserInfo();

                if (companyUserInfo == null)
                {
                    ShowMessage("请选择新的管理员", button_ChangeCreateUser);
                    return;
                }

                if (string.IsNullOrEmpty(this.textBox_Pwd.Text))
                {
                    ShowMessage("请输入易居通登录密码", button_ChangeCreateUser);
                    return;
                }

      


                // This stays ServerError unless the service call assigns a result. The second
                // delegate reads this value.
                ErpCodeEnum result = ErpCodeEnum.ServerError;

                this.Root.AsynCall(sender, this.panel_Main, delegate
                {

                    result = ErpService.UpdateCreateUser(this.Root.JoinCompanyInfo.CompanyInfo.CompanyId,
                        textBox_Pwd.Text,
                        HouseGlobal.CurrentUser.UserId,
                        companyUserInfo.UserInfo.UserId);
                    

                }, delegate {

                    if (result == ErpCodeEnum.OK)
                    {
                        ShowMessage("操做成功", button_ChangeCreateUser);
                        // After a successful transfer, Root reloads so that its company data shows
                        // the new creator.
                        this.Root.ReLoad();
                    }
                    else
                    {
                        ShowMessage("操做失败:" + EnumText.Get(result),
                     button_ChangeCreateUser);
                    }
                   

                });


            }
            catch (Exception ex)
            {


                // Catches exceptions raised by this handler, such as while checking input or
                // starting AsynCall, and shows their message.
                ShowMessage("操做失败:" + ex.Message,
                     button_ChangeCreateUser);
            }

        }
    }
}
