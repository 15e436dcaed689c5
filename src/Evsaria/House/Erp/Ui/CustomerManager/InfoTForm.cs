/*
 * Shows one customer's details in one of two layouts, each built by a static factory. The
 * follow-up layout hosts a FollowUpForm's panel inside panel_body. The stage layout hosts an
 * InfoStageForm's panel there instead, hides the three left-hand panels and widens the top and
 * body panels. All displayed data is read from the parent InfoMainForm's _customerInfo, so that
 * field must be set before BindInfo, LoadFollowUpData or LoadStage is called. The shared Paint
 * handler and the two LocationChanged handlers only handle drawing and label placement.
 */
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity.Customer;
using HouseClient;
using HouseClient.WebInfoExtracter;
using Partner.Common;
using PridaRel.Entity.Permission;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Evsaria.House.Erp.Ui.CustomerManager
{
    public partial class InfoTForm : Form
    {
        /// <summary>
        /// Each factory sets this to record which hosted part the instance carries.
        /// </summary>
        private enum FormType
        {
            Follow,
            Stage,
        }

        /// <summary>
        /// Gives access to the docked root panel that holds all of this form's content.
        /// </summary>
        public Panel MainPanel { get { return panel_Main; } }

        private FormType _formType;
        InfoMainForm _parent = null;
        /// <summary>
        /// Set only by CreateFollowUpForm and null in stage mode, so LoadFollowUpData fails on a
        /// stage instance.
        /// </summary>
        public FollowUp.FollowUpForm _followUpPart = null;
        /// <summary>
        /// Set only by CreateStageForm and null in follow-up mode, so LoadStage fails on a
        /// follow-up instance.
        /// </summary>
        InfoStageForm _stageForm = null;
        /// <summary>
        /// Stage pill labels whose designer Tags are 0, 5, 10, 15 and 20; BindInfo compares each
        /// Tag with the customer's stage.
        /// </summary>
        List<Label> _stageList = new List<Label>();

        /// <summary>
        /// Private, so instances come only from the factories; the list is filled after
        /// InitializeComponent because the labels exist only from then on.
        /// </summary>
        private InfoTForm()
        {
            InitializeComponent();
            _stageList.Add(lab_CustomerStage_New);
            _stageList.Add(lab_CustomerStage_Reserve);
            _stageList.Add(lab_CustomerStage_TakeLook);
            _stageList.Add(lab_CustomerStage_Bargain);
            _stageList.Add(lab_CustomerStage_Clinch);
        }

        public static InfoTForm CreateFollowUpForm(InfoMainForm parent)
        {
            InfoTForm form = new InfoTForm();
            form._formType = FormType.Follow;
            form._parent = parent;

            form._followUpPart = new FollowUp.FollowUpForm(CompanyClientGlobal.Root, Evsaria.House.Erp.Common.Entity.FollowUp.FollowUpSourceTypeEnum.Customer);

            // The subscribed handler is empty, so finishing an add causes no action in this form.
            form._followUpPart._addFollowUpForm.AddOverHandler += () =>
            {
            };


            form.panel_body.Controls.Add(form._followUpPart.MainPanel);

            return form;
        }

        public static InfoTForm CreateStageForm(InfoMainForm parent)
        {
            InfoTForm form = new InfoTForm();
            form._formType = FormType.Stage;
            form._parent = parent;
            form._stageForm = new InfoStageForm(parent);
            form.panel_body.Controls.Add(form._stageForm.MainPanel);

            // Stage mode shows only the top stage strip and the hosted body, stretched across the
            // form.
            form.panel1.Visible = false;
            form.panel2.Visible = false;
            form.panel3.Visible = false;

            // Moves to x = 8 and sets width to panel_Main.Width - 16, leaving 8 px on each side;
            // with the designer width of 1164 this gives 1148.
            form.panel4.Location = new System.Drawing.Point(8, form.panel4.Location.Y);
            form.panel4.Width = form.panel_Main.Width - 16;

            form.panel5.Location = new System.Drawing.Point(8, form.panel5.Location.Y);
            form.panel5.Width = form.panel_Main.Width - 16;

            return form;
        }

        /// <summary>
        /// The customer must be passed before LoadData so the follow-up part loads records for the
        /// current customer.
        /// </summary>
        public void LoadFollowUpData()
        {
            _followUpPart.SetCustomerInfo(_parent._customerInfo);

            _followUpPart.LoadData();
        }
        public void LoadStage()
        {
            _stageForm.LoadData();
        }

        private static HouseClient.Action jc;
        /// <summary>
        /// Refills every label from _parent._customerInfo, so it can be called again after the
        /// parent changes customer.
        /// </summary>
        public void BindInfo()
        {
            // Any value other than Sales is shown as 求租.
            lab_SpiderType.Text = _parent._customerInfo.SpiderType == SpiderType.Sales ? "求购" : "求租";
            lab_Id.Text = _parent._customerInfo.GetSysNO();
            lab_AddTime.Text = _parent._customerInfo.AddTime.ToString("yyyy.MM.dd");
            lab_User.Text = CompanyClientGlobal.Root.GetCompanyUserDiaplayName(_parent._customerInfo.UserId);
            lab_Source.Text = EnumText.Get<SourceEnum>(_parent._customerInfo.Source);

            lab_CustomerLevel.Text = EnumText.Get<CustomerLevelEnum>(_parent._customerInfo.Level);

            lab_CustomerStatus.Text = EnumText.Get<CustomerStatusEnum>(_parent._customerInfo.Status);
            lab_CustomerCode.Text = _parent._customerInfo.CustomerCode;
            lab_CustomerName.Text = _parent._customerInfo.CustomerName;

            lab_Sex.Text = (_parent._customerInfo.Sex) ? "先生" : "女士";

            // Called with null arguments to set the initial phone display. The link text is reset
            // to "隐藏" first, so every BindInfo masks the number and shows "查看".
            linkLabel_CustomerTel.Text = "隐藏";
            linkLabel_CustomerTel_LinkClicked(null, null);
            // Without permission the toggle link is hidden, so the number stays in the masked form
            // set just above.
            if (PermissionCheck.Customer_HasReadLandlordLimit(_parent._customerInfo, CompanyClientGlobal.Root.CurrentCompanyUserInfo, CompanyClientGlobal.Root.CurrentUserRole))
            {
                linkLabel_CustomerTel.Visible = true;
            }
            else
            {
                linkLabel_CustomerTel.Visible = false;
            }
            lab_CustomerGoal.Text = EnumText.Get<CustomerGoalEnum>(_parent._customerInfo.Goal);
            lab_PayType.Text = GetPayTypeText(_parent._customerInfo.PayType);
            txt_Remark.Text = _parent._customerInfo.Remark;

            lab_SubType.Text = GetSubText(_parent._customerInfo.Require.SubType);
            lab_Wymc.Text = _parent._customerInfo.Require.Wymc;
            lab_AreaName.Text = _parent._customerInfo.Require.AreaName;
            // Each range is shown as "begin-end" with no unit; for example Price_B 100 and Price_E
            // 200 give "100-200".
            lab_Price.Text = _parent._customerInfo.Require.Price_B.ToString() + "-" + _parent._customerInfo.Require.Price_E.ToString();
            lab_Aare.Text = _parent._customerInfo.Require.Aear_B.ToString() + "-" + _parent._customerInfo.Require.Aear_E.ToString();
            lab_Room.Text = _parent._customerInfo.Require.Room_B.ToString() + "-" + _parent._customerInfo.Require.Room_E.ToString();
            lab_Floor.Text = _parent._customerInfo.Require.Floor_B.ToString() + "-" + _parent._customerInfo.Require.Floor_E.ToString();
            lab_Fitment.Text = _parent._customerInfo.Require.Fitment;
            lab_HouseOri.Text = _parent._customerInfo.Require.HouseOri;
            lab_HouseYear.Text = GetHouseYearText(_parent._customerInfo.Require.HouseYear);

            // Every status other than Public is shown as a red 私客 tag.
            if (_parent._customerInfo.PubPrivStatus == PubPrivStatusEnum.Public)
            {
                lab__PubPriv.BackColor = Color.Green;
                lab__PubPriv.ForeColor = Color.White;
                lab__PubPriv.Text = "公客";
            }
            else
            {
                lab__PubPriv.BackColor = Color.Red;
                lab__PubPriv.ForeColor = Color.White;
                lab__PubPriv.Text = "私客";
            }
            lab_FollowUpCount.Text = string.Format("跟进{0}次", _parent._customerInfo.Statistics.FollowUpCount);
            lab_TakeLookCount.Text = string.Format("带看{0}次", _parent._customerInfo.Statistics.TakeLookCount);
            linkLab_TakeLookHouseCount.Text = string.Format("{0}套", _parent._customerInfo.Statistics.TakeLookHouseCount);

            // TimeSpan.Days truncates, so d > 0 only when at least 24 hours have passed. For
            // example, 150 days gives "99+天". A follow-up under a day ago shows 今天已跟进, with the
            // 未跟进 suffix hidden.
            int d = (HouseGlobal.SrvDateTime - _parent._customerInfo.Statistics.FollowUpLastTime).Days;
            if (d > 0)
            {
                lab_UnFollowUpDays.Text = d > 99 ? "99+天" : string.Format("{0}天", d);
                lab_UnFollowUpDays.Visible = true;
                lab_UnFollowUpDays_1.Visible = true;
            }
            else
            {
                lab_UnFollowUpDays.Text = "今天已跟进";
                lab_UnFollowUpDays.Visible = true;
                lab_UnFollowUpDays_1.Visible = false;
            }
            // Whole days remaining until the private-to-public time. For example, 3.5 days left
            // gives "3天". Under one day left, or a time already passed, hides both labels.
            d = (_parent._customerInfo.Statistics.PrivToPubTime - HouseGlobal.SrvDateTime).Days;
            if (d > 0)
            {
                lab_ToPublicDays.Text = string.Format("{0}天", d);
                lab_ToPublicDays.Visible = true;
                lab_ToPublicDays_1.Visible = true;
            }
            else
            {
                lab_ToPublicDays.Visible = false;
                lab_ToPublicDays_1.Visible = false;
            }
            // Colours each pill and its parent panel green when its Tag is at or below the stage,
            // grey otherwise. For example, stage 10 greens New, Reserve and TakeLook and greys
            // Bargain and Clinch. int.Parse requires every Tag to be a numeric string.
            foreach (var l in _stageList)
            {
                var stage = (int)_parent._customerInfo.Statistics.StageType;
                var tagNum = int.Parse(l.Tag.ToString());
                if (stage >= tagNum)
                {
                    l.BackColor = Color.Green;
                    l.Parent.BackColor = Color.Green;
                }
                else
                {
                    l.BackColor = SystemColors.ButtonShadow;
                    l.Parent.BackColor = SystemColors.ButtonShadow;
                }
            }
        }

        /// <summary>
        /// Shared by panels 1 to 5: draws a one-pixel solid #EEF1F3 border around the panel's
        /// client area.
        /// </summary>
        void panel_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, ((Panel)sender).ClientRectangle, ColorTranslator.FromHtml("#EEF1F3"), ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// 0 means no requirement (均可); any other value y becomes "y年内", for example 5 gives "5年内".
        /// </summary>
        private string GetHouseYearText(int y)
        {
            string yearText = string.Empty;
            if (y == 0)
            {
                yearText = "均可";
            }
            else
            {
                yearText = string.Format("{0}年内", y);
            }
            return yearText;
        }

        /// <summary>
        /// Parses the stored list string into enum values, maps each to its display text and joins
        /// them with commas; an empty parse yields an empty string.
        /// </summary>
        private string GetPayTypeText(string s)
        {
            var list = EnumParser.GetValueByEnumIntListStr<CustomerPayTypeEnum>(s);
            List<string> list1 = new List<string>();
            foreach (CustomerPayTypeEnum item in list)
            {
                var t = EnumText.Get<CustomerPayTypeEnum>(item);
                list1.Add(t);
            }
            return string.Join(",", list1.ToArray());
        }

        /// <summary>
        /// Same pattern as GetPayTypeText, but with fixed names; any subtype other than the four
        /// listed shows as 其它.
        /// </summary>
        private string GetSubText(string s)
        {
            var list = EnumParser.GetValueByEnumIntListStr<HouseDataSubType>(s);
            List<string> l = new List<string>();
            foreach (var item in list)
            {
                string t = string.Empty;
                if (item == HouseDataSubType.Home)
                {
                    t = "住宅";
                }
                else if (item == HouseDataSubType.Villa)
                {
                    t = "别墅";
                }
                else if (item == HouseDataSubType.Commer)
                {
                    t = "商铺";
                }
                else if (item == HouseDataSubType.Office)
                {
                    t = "写字楼";
                }
                else
                {
                    t = "其它";
                }
                l.Add(t);
            }
            return string.Join(",", l.ToArray());
        }

        /// <summary>
        /// The link text tracks state: 隐藏 means the full number is showing, so a click masks it and
        /// switches to 查看. The regex keeps the first three and last four of each eleven-digit run,
        /// for example "13812345678" becomes "138****5678". A number with no eleven-digit run is
        /// shown unchanged even when "masked".
        /// </summary>
        private void linkLabel_CustomerTel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (FFHelper.EqualsString(linkLabel_CustomerTel.Text, "隐藏"))
            {
                linkLabel_CustomerTel.Text = "查看";
                lab_CustomerTel.Text = Regex.Replace(_parent._customerInfo.CustomerTel, "(\\d{3})\\d{4}(\\d{4})", "$1****$2");
            }
            else
            {
                linkLabel_CustomerTel.Text = "隐藏";
                lab_CustomerTel.Text = _parent._customerInfo.CustomerTel;
            }
        }

        /// <summary>
        /// Switches the parent form to its take-look view.
        /// </summary>
        private void linkLab_TakeLookHouseCount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _parent.button_TopType_button_TakeLook_Click();
        }

        /// <summary>
        /// Right-aligns the red count against its suffix: x = suffix.X - (PreferredWidth + 2). For
        /// example, a suffix at 732 and a 32 px count give 698. This handler also places the
        /// follow-up count, since both suffixes are anchored Top|Right and move together. It
        /// returns early without a parent, because customer data is read through it.
        /// </summary>
        private void lab_ToPublicDays_1_LocationChanged(object sender, EventArgs e)
        {
            lab_ToPublicDays.Location = new Point(lab_ToPublicDays_1.Location.X - (lab_ToPublicDays.PreferredWidth + 2), lab_ToPublicDays_1.Location.Y);

            if (_parent == null) return;

            var d = (HouseGlobal.SrvDateTime - _parent._customerInfo.Statistics.FollowUpLastTime).Days;
            if (d > 0)
            {
                lab_UnFollowUpDays.Location = new Point(lab_UnFollowUpDays_1.Location.X - (lab_UnFollowUpDays.PreferredWidth + 2), lab_UnFollowUpDays_1.Location.Y);
            }
            else
            {
                // Here the suffix is hidden and the text is 今天已跟进, so the label takes the
                // to-public count's x instead of sitting beside its own suffix.
                lab_UnFollowUpDays.Location = new Point(lab_ToPublicDays.Location.X, lab_UnFollowUpDays_1.Location.Y);
            }
        }

        /// <summary>
        /// Empty; lab_UnFollowUpDays is repositioned in lab_ToPublicDays_1_LocationChanged instead.
        /// </summary>
        private void lab_UnFollowUpDays_1_LocationChanged(object sender, EventArgs e)
        {
        }
    }
}
