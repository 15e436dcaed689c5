/*
 * Records a new key lend, or shows an existing key record with saving hidden, depending on the
 * record id passed in. For a new lend, the constructor prepares the controls, and the lend company
 * type combo switches between an own-company agent picker and free-text fields for an outside
 * borrower. The click handler then validates the input through GetData and sends it to
 * ErpService.HKey_Oper_Lend. For an existing record, LoadData fetches it and fills the form
 * through SetData. HKeyId and HKeyRecordId are the shared state that both paths read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity;
using Evsaria.House.Erp.Common.Entity.HKey;
namespace Evsaria.House.Erp.Ui.HKey
{
    public partial class HKeyRecordInfoForm : DialogBaseForm
    {
        /// <summary>
        /// Key whose record is lent or shown. GetData copies it into the new record, and LoadData
        /// sends it with the fetch.
        /// </summary>
        public int HKeyId = 0;
        /// <summary>
        /// A value above 0 selects view mode in the constructor. LoadData fetches only when this
        /// and HKeyId are both above 0.
        /// </summary>
        public int HKeyRecordId = 0;
        public HKeyRecordInfoForm(int hkeyId, int hkeyRecordId)
        {
            InitializeComponent();



            this.HKeyId = hkeyId;
            this.HKeyRecordId = hkeyRecordId;
            // Moving the selection from none to index 0 raises SelectedIndexChanged, so the
            // own-company layout is applied before the agent list is bound below.
            this.cbox_LendCompanyType.SelectedIndex = 0;

            // A positive record id means viewing: saving is hidden and the operator/time panel is
            // shown. Otherwise the operation tag reads as Lend and that panel stays hidden.
            if (HKeyRecordId > 0)
            {
                this.Button_Save.Visible = false;
                this.panel1.Visible = true;
            }
            else 
            {
                this.label_Oper.Text = Partner.Common.EnumText.Get(HKeyOperTypeEnum.Lend);
                this.panel1.Visible = false;
            }


            //设置: 本公司经纪人
            List<CompanyUserInfo> companyUserList = CompanyClientGlobal.Root.GetActiveCompanyUserInfoList();
            // Binding happens after the change handler has already run, so the current user is
            // selected again below once the list exists.
            ErpWinControlUtility.BindCompanyUser(this.cbox_Agent, companyUserList, "全部");
            //默认用本人
            ErpWinControlUtility.SetComboBoxByValue(this.cbox_Agent, CompanyClientGlobal.Root.CurrentCompanyUserInfo.UserInfo.UserId.ToString());
            // Only managers and store managers may pick another agent; everyone else stays fixed
            // to themselves.
            if (CompanyClientGlobal.Root.CurrentUserRole.IsManager || CompanyClientGlobal.Root.CurrentUserRole.IsStoreManager)
            {
                this.cbox_Agent.Enabled = true;
            }
            else
            {
                this.cbox_Agent.Enabled = false;
            }
        }

        /// <summary>
        /// 钥匙保管加载记录
        /// </summary>
        public void LoadData()
        {
            // If either id is 0, nothing is fetched and the form keeps its constructor defaults.
            if (this.HKeyId > 0 && this.HKeyRecordId > 0)
            {
                HKeyRecord info = null;

                // The first delegate fetches the record and the second applies it. Both share info
                // through the closure, so SetData receives the fetched value.
                CompanyClientGlobal.Root.AsynCall(this, this.panel_body,
                    () =>
                    {
                        info = ErpService.HKey_Record_Get(CompanyClientGlobal.Root.JoinCompanyInfo,
                            this.HKeyId,
                             this.HKeyRecordId);
                    },
                    () =>
                    {
                        this.SetData(info);
                    }
                );

            }
        }

        /// <summary>
        /// Returns true with a filled record only when every check passes. On the first failing
        /// field it shows a message, focuses that control and returns false with info still null.
        /// </summary>
        private bool GetData(out HKeyRecord info)
        {
            info = null;
            HKeyRecord lendInfo = new HKeyRecord();
            lendInfo.CompanyId = CompanyClientGlobal.Root.JoinCompanyInfo.CompanyInfo.CompanyId;
            lendInfo.HKeyId = this.HKeyId;


            // Index 0 is the own-company entry, so only the agent id is checked there. The other
            // branch requires company name, borrower name and phone, in that order.
            if (this.cbox_LendCompanyType.SelectedIndex == 0)
            {
                lendInfo.LendCompanyType = HKeyCompanyTypeEnum.Our;
                lendInfo.LendOurUserId = ErpWinControlUtility.GetComboBoxValue<int>(this.cbox_Agent);
                // Agent ids below 1 are rejected.
                if (lendInfo.LendOurUserId < 1)
                {
                    ShowMessageFocus("请选择: 借钥匙人", this.cbox_Agent);
                    return info != null;
                }
            }
            else
            {
                lendInfo.LendCompanyType = HKeyCompanyTypeEnum.Other;
                lendInfo.LendOtherCompanyName = this.txt_LendOtherCompanyName.Text.Trim();
                if (String.IsNullOrEmpty(lendInfo.LendOtherCompanyName))
                {
                    ShowMessageFocus("请输入: 公司名称", this.txt_LendOtherCompanyName);
                    return info != null;
                }

                lendInfo.LendOtherUserName = this.txt_LendOtherUserName.Text.Trim();
                if (String.IsNullOrEmpty(lendInfo.LendOtherUserName))
                {
                    ShowMessageFocus("请输入: 借钥匙人", this.txt_LendOtherUserName);
                    return info != null;
                }

                lendInfo.LendOtherUserTel = this.txt_LendOtherUserTel.Text.Trim();
                if (String.IsNullOrEmpty(lendInfo.LendOtherUserTel))
                {
                    ShowMessageFocus("请输入: 联系电话", this.txt_LendOtherUserTel);
                    return info != null;
                }
            }

            // Text that is not an integer, or a count of 0 or less, fails: "3" passes, while "0"
            // and "abc" do not.
            if (!int.TryParse(this.txt_LendHKeyCount.Text, out lendInfo.LendHKeyCount) || lendInfo.LendHKeyCount < 1)
            {
                ShowMessageFocus("请输入: 借出钥匙数量", this.txt_LendHKeyCount);
                return info != null;
            }

            lendInfo.LendTime = this.txt_LendTime.Value;
            if (lendInfo.LendTime < Partner.Common.ConvertUtils.MinDateTime)
            {
                ShowMessageFocus("请选择: 借出时间", this.txt_LendTime);
                return info != null;
            }

            lendInfo.Remark = this.txt_Remark.Text.Trim();
            info = lendInfo;
            return info != null;
        }

        private void SetData(HKeyRecord info)
        {
            this.label_Oper.Text = Partner.Common.EnumText.Get(info.OperType);
            // The enum's integer value is used directly as the combo index, so it must line up
            // with the item order GetData reads, where index 0 is Our. When the index changes, the
            // change handler runs and resets company name, phone and agent before this record's
            // values are written below.
            this.cbox_LendCompanyType.SelectedIndex = (int)info.LendCompanyType;
            if (info.LendCompanyType == HKeyCompanyTypeEnum.Our)
            {
                ErpWinControlUtility.SetComboBoxByValue(this.cbox_Agent, info.LendOurUserId.ToString());
            }
            else
            {
                this.txt_LendOtherCompanyName.Text = info.LendOtherCompanyName;
                this.txt_LendOtherUserName.Text = info.LendOtherUserName;
                this.txt_LendOtherUserTel.Text = info.LendOtherUserTel;
            }

            this.txt_LendHKeyCount.Text = info.LendHKeyCount.ToString();
            this.txt_LendTime.Value = info.LendTime;
            this.txt_Remark.Text = info.Remark;

            this.label_AddTime.Text = "操做时间: " + info.AddTime;

            // These operations have no lend step, so the lend labels are hidden and the revert
            // labels are reused as a general operator and time.
            if (info.OperType == HKeyOperTypeEnum.Add ||
                info.OperType == HKeyOperTypeEnum.ReAdd ||
                info.OperType == HKeyOperTypeEnum.RevertToHomeowner)
            {
                this.label_AddTime.Visible = false;
                this.label_LendOperUserId.Visible = false;
                this.label_RevertOperUserId.Text = "操做人: " + CompanyClientGlobal.Root.GetCompanyUserDiaplayName(info.RevertOperUserId);
                this.label_RevertTime.Text = "操做时间: " + info.RevertTime;
            }
            else if (info.OperType == HKeyOperTypeEnum.Lend)
            {
                // A lend with no return yet shows dashes in the revert fields.
                this.label_LendOperUserId.Text = "借出操做人: " + CompanyClientGlobal.Root.GetCompanyUserDiaplayName(info.LendOperUserId);
                this.label_RevertOperUserId.Text = "归还操做人: -";
                this.label_RevertTime.Text = "归还时间: -";
            }
            else if (info.OperType == HKeyOperTypeEnum.RevertToStore)
            {
                // A key returned to the store shows both the lend and the return operators.
                this.label_LendOperUserId.Text = "借出操做人: " + CompanyClientGlobal.Root.GetCompanyUserDiaplayName(info.LendOperUserId);
                this.label_RevertOperUserId.Text = "归还操做人: " + CompanyClientGlobal.Root.GetCompanyUserDiaplayName(info.RevertOperUserId);
                this.label_RevertTime.Text = "归还时间: " + info.RevertTime;
            }
        }

        /// <summary>
        /// Both borrower controls are hidden first, and the name textbox is moved onto the agent
        /// combo's spot, so whichever branch shows one of them puts it in the same place.
        /// </summary>
        private void cbox_LendCompanyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cbox_Agent.Visible = false;
            this.txt_LendOtherUserName.Visible = false;
            this.txt_LendOtherUserName.Location = this.cbox_Agent.Location;

            if (this.cbox_LendCompanyType.SelectedIndex == 0)
            {
                // For the own company, the company name and phone come from the logged-in company
                // and user and are locked against editing.
                this.txt_LendOtherCompanyName.Text = CompanyClientGlobal.Root.JoinCompanyInfo.CompanyInfo.DisplayName;
                this.txt_LendOtherCompanyName.Enabled = false;
                this.cbox_Agent.Visible = true;
                ErpWinControlUtility.SetComboBoxByValue(this.cbox_Agent, CompanyClientGlobal.Root.CurrentCompanyUserInfo.UserInfo.UserId.ToString());

                this.txt_LendOtherUserTel.Enabled = false;
                this.txt_LendOtherUserTel.Text = CompanyClientGlobal.Root.CurrentCompanyUserInfo.UserInfo.MobileNO;
            }
            else
            {
                // For another company, these fields are cleared and unlocked for manual entry.
                this.txt_LendOtherCompanyName.Text = string.Empty;
                this.txt_LendOtherCompanyName.Enabled = true;
                this.txt_LendOtherUserName.Visible = true;
                this.txt_LendOtherUserTel.Enabled = true;
                this.txt_LendOtherUserTel.Text = string.Empty;
            }
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
            try
            {
                HKeyRecord info = null;
                // Nothing is sent when validation fails, because GetData has already shown its
                // message.
                if (this.GetData(out info))
                {
                    ErpCodeEnum result =  ErpCodeEnum.ServerError;

                    CompanyClientGlobal.Root.AsynCall(sender, this.panel_body,
                        () =>
                        {
                            result = ErpService.HKey_Oper_Lend(CompanyClientGlobal.Root.JoinCompanyInfo,
                                info
                                );
                        },
                        () =>
                        {
                            // IsUpdate is set to true before the dialog closes. Any other result
                            // code keeps the dialog open with a failure message.
                            if (result == ErpCodeEnum.OK)
                            {
                                this.IsUpdate = true;
                                this.ShowMessage("保存成功", this.button_submit);
                                this.Close();
                            }
                            else
                            {
                                this.ShowMessage("保存失败", this.button_submit);
                            }
                        }
                        );
                
                }
            }
            catch (Exception ex)
            {
                // Exceptions raised inside the try are reported with their message instead of
                // propagating.
                this.ShowMessage("操做失败:" + ex.Message, this.button_submit);
            }
        }

    }
}
