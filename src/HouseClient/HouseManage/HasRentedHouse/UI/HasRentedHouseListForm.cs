/*
 * Shows rented-house records in a paged grid that can be filtered by a title/area keyword and by
 * rent and maturity date ranges, and sorted with three toggle buttons. LoadData is the central
 * refresh: GetSearchArgs builds the query from the pager index, the keyword box, the four runtime
 * date pickers and the shared orderByArgs; DataAccess fills the list and the page totals through
 * the ref argument; SetDgv rebuilds the rows and tags each one with its RentedHouseInfo; then the
 * pager and sort buttons are updated. Almost every user action ends in LoadData: search, typing,
 * date changes, page changes, sort clicks, dialogs closed with OK, and deletes. The charge and
 * maturity buttons instead fetch every record, filter it locally and show the result as one page.
 * A migration button passes active data to UpgradeNew, and the completion callback is marshalled
 * back to the UI thread with Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using HouseClient.HouseManage.Rented;
using HouseCommon;

namespace HouseClient.HouseManage.HasRentedHouse.UI
{
    /// <summary>
    /// 已出租房源列表
    /// </summary>
    public class HasRentedHouseListForm : BaseForm
    {
        /// <summary>
        /// Columns are looked up by their Name strings in SetDgv and dgv_CellContentClick, so
        /// renaming a column's Name in InitializeComponent also requires changing those string
        /// literals.
        /// </summary>
        private DevDataGridView dgv;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_Msg;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_Title;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_AreaName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_HouseType;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_RentTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_MaturityTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_PayCycleOfMonth;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_Advance;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_Remarks;
        private System.Windows.Forms.DataGridViewLinkColumn dgv_HouseData;
        private System.Windows.Forms.DataGridViewImageColumn dgv_Add;
        private System.Windows.Forms.DataGridViewImageColumn dgv_Update;
        private System.Windows.Forms.DataGridViewImageColumn dgv_Delete;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lab_MaturityTime;
        private System.Windows.Forms.Label lab_RentTime;
        private System.Windows.Forms.TextBox tb_Key;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// GetSearchArgs reads its PageIndex, which starts at 1, and its PageIndexChanged event
        /// triggers a reload.
        /// </summary>
        private Pager pgRent;
        private Gipmis.Client.Controls.ButtonXP but_DeleteOld;
        private Gipmis.Client.Controls.ButtonXP but_All;
        private Gipmis.Client.Controls.ButtonXP but_Maturity;
        private Gipmis.Client.Controls.ButtonXP but_Add;
        private Gipmis.Client.Controls.ButtonXP but_Charge;
        private Gipmis.Client.Controls.ButtonXP but_Search;
        private System.Windows.Forms.Panel panel1;
        private Gipmis.Client.Controls.ButtonXP button_Orderby_MaturityTime;
        private Gipmis.Client.Controls.ButtonXP button_Orderby_AddTime;
        private System.Windows.Forms.Label lab_Orderby;
        private Gipmis.Client.Controls.ButtonXP button_Orderby_RentTime;
        private System.Windows.Forms.Panel panel_P;
        private Gipmis.Client.Controls.ButtonXP buttonXP_U;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label_U;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 排序参数
        /// </summary>
        private OrderByArgs orderByArgs = new OrderByArgs();
        /// <summary>
        /// 选中的排序列表字体颜色
        /// </summary>
        private static Color selectedFontColor = Color.Red;
        /// <summary>
        /// 选中的排序列表背景色
        /// </summary>
        private static Color selectedBackColor = Color.Yellow;
        /// <summary>
        /// 未选中的排序列表字体颜色
        /// </summary>
        private static Color unSelectedFontColor = Color.Black;
        /// <summary>
        /// 未选中的排序列表背景色
        /// </summary>
        private static Color unSelectedBackColor = Color.White;

        /// <summary>
        /// InitTimeControl assigns a fresh instance to each of these four fields before any is
        /// read, so the instances placed on panel_P are the ones GetSearchArgs reads.
        /// </summary>
        private DevAgeDateTime time_RentTimeStart = new DevAgeDateTime();
        private DevAgeDateTime time_RentTimeEnd = new DevAgeDateTime();
        private DevAgeDateTime time_MaturityTimeStart = new DevAgeDateTime();
        private DevAgeDateTime time_MaturityTimeEnd = new DevAgeDateTime();

        /// <summary>
        /// The order matters: InitializeComponent must create the controls before anything touches
        /// them, and InitTimeControl must run before LoadData because GetSearchArgs reads the
        /// pickers' Value. label_U is cleared because InitializeComponent gives it the text "0/0".
        /// This LoadData call is not inside a try block, so a data-access failure propagates to the
        /// code that creates the form.
        /// </summary>
        public HasRentedHouseListForm()
        {
            this.InitializeComponent();

            HouseHelper.SetDoubleBuffered(this.dgv, true);
            this.BackColor = Color.White;

            this.label_U.Text = "";
            this.InitTimeControl();
            this.LoadData();
        }

        /// <summary>
        /// 界面公共方法，用于外部引用
        /// </summary>
        public Panel MainPanel
        {
            // Returns pnlMain, the Fill-docked panel that contains every visible control, so a
            // caller can reach the whole UI through one panel.
            get
            {
                return this.pnlMain;
            }
        }

        /// <summary>
        /// Each picker is placed relative to its label, with the start picker at X+65 and the end
        /// picker at X+185, raised 5 pixels. For lab_RentTime at (204,39), that puts the start
        /// picker at (269,34) and the end picker at (389,34). With a width of 105, the start picker
        /// ends at 374, just left of the "-" label at 376. Every picker's ValueChangedHandler is
        /// but_Search_Click, so any date change reloads the grid at once.
        /// </summary>
        private void InitTimeControl()
        {
            this.time_RentTimeStart = new DevAgeDateTime();
            this.time_RentTimeStart.Width = 105;
            this.time_RentTimeStart.Location = new Point(this.lab_RentTime.Location.X + 65, this.lab_RentTime.Location.Y - 5);
            this.time_RentTimeStart.ValueChangedHandler = new EventHandler(this.but_Search_Click);
            this.panel_P.Controls.Add(this.time_RentTimeStart);

            this.time_RentTimeEnd = new DevAgeDateTime();
            this.time_RentTimeEnd.Width = 105;
            this.time_RentTimeEnd.Location = new Point(this.lab_RentTime.Location.X + 185, this.lab_RentTime.Location.Y - 5);
            this.time_RentTimeEnd.ValueChangedHandler = new EventHandler(this.but_Search_Click);
            this.panel_P.Controls.Add(this.time_RentTimeEnd);

            this.time_MaturityTimeStart = new DevAgeDateTime();
            this.time_MaturityTimeStart.Width = 105;
            this.time_MaturityTimeStart.Location = new Point(this.lab_MaturityTime.Location.X + 65, this.lab_MaturityTime.Location.Y - 5);
            this.time_MaturityTimeStart.ValueChangedHandler = new EventHandler(this.but_Search_Click);
            this.panel_P.Controls.Add(this.time_MaturityTimeStart);

            this.time_MaturityTimeEnd = new DevAgeDateTime();
            this.time_MaturityTimeEnd.Width = 105;
            this.time_MaturityTimeEnd.BringToFront();
            this.time_MaturityTimeEnd.Location = new Point(this.lab_MaturityTime.Location.X + 185, this.lab_MaturityTime.Location.Y - 5);
            this.time_MaturityTimeEnd.ValueChangedHandler = new EventHandler(this.but_Search_Click);
            this.panel_P.Controls.Add(this.time_MaturityTimeEnd);
        }

        /// <summary>
        /// 获取房源列表信息
        /// </summary>
        private void LoadData()
        {
            // args is passed by ref because DataAccess writes TotalPage and TotalCount back into
            // it, and the pager is then set from those values.
            GetRentHouseInfoListSearchArgs args = this.GetSearchArgs();
            List<RentedHouseInfo> list = DataAccess.GetRentHouseInfoList(ref args);
            this.SetDgv(list);
            this.pgRent.SetPager(args.TotalPage, args.TotalCount);

            // Sort buttons are styled from args.OrderByArgs, which GetSearchArgs set to the shared
            // orderByArgs object.
            this.SetOrderbyControl(args.OrderByArgs);
        }

        /// <summary>
        /// All three buttons are first reset to unselected with a ↓ arrow, and then only the button
        /// matching OrderBy is highlighted with its real direction. If OrderBy matches none of the
        /// three cases, all buttons stay unselected.
        /// </summary>
        private void SetOrderbyControl(OrderByArgs orderByArgs)
        {
            SetOrderbyControl(this.button_Orderby_AddTime, false, "添加时间", AscOrDescEnum.Desc);
            SetOrderbyControl(this.button_Orderby_RentTime, false, "出租时间", AscOrDescEnum.Desc);
            SetOrderbyControl(this.button_Orderby_MaturityTime, false, "到期时间", AscOrDescEnum.Desc);
            switch (orderByArgs.OrderBy)
            {
                case OrderByEnum.AddTime:
                    SetOrderbyControl(this.button_Orderby_AddTime, true, "添加时间", orderByArgs.AscOrDesc);
                    break;

                case OrderByEnum.RentTime:
                    SetOrderbyControl(this.button_Orderby_RentTime, true, "出租时间", orderByArgs.AscOrDesc);
                    break;

                case OrderByEnum.MaturityTime:
                    SetOrderbyControl(this.button_Orderby_MaturityTime, true, "到期时间", orderByArgs.AscOrDesc);
                    break;
            }
        }

        /// <summary>
        /// ascOrDesc is used only when selected is true. For example, RentTime with Asc becomes
        /// "出租时间↑" in red on yellow, while every unselected button shows ↓ in black on white,
        /// matching the Desc default that ChangeOrderbyArgs applies to a newly chosen column.
        /// </summary>
        private void SetOrderbyControl(Gipmis.Client.Controls.ButtonXP buttonXP, bool selected, string text, AscOrDescEnum ascOrDesc)
        {
            if (selected)
            {
                buttonXP.Text = string.Format("{0}{1}", text, ascOrDesc == AscOrDescEnum.Asc ? "↑" : "↓");
                buttonXP.TextColor = selectedFontColor;
                buttonXP.BackColor = selectedBackColor;
            }
            else
            {
                buttonXP.Text = text + "↓";
                buttonXP.TextColor = unSelectedFontColor;
                buttonXP.BackColor = unSelectedBackColor;
            }
        }

        /// <summary>
        /// Clears and rebuilds every row. Each row's Tag holds its RentedHouseInfo, and the click
        /// and double-click handlers read it back to find the record. Dates are shown as
        /// yyyy-MM-dd.
        /// </summary>
        private void SetDgv(List<RentedHouseInfo> list)
        {
            this.dgv.Rows.Clear();
            foreach (RentedHouseInfo rentInfo in list)
            {
                // Rows.Add() returns the index of the new empty row, and the row is then filled
                // cell by cell using column names.
                DataGridViewRow row = this.dgv.Rows[this.dgv.Rows.Add()];
                row.Cells["dgv_Title"].Value = rentInfo.HouseDataSimple.Title;
                row.Cells["dgv_AreaName"].Value = rentInfo.HouseDataSimple.AreaName;
                row.Cells["dgv_HouseType"].Value = rentInfo.HouseDataSimple.HouseType.ToString();
                row.Cells["dgv_RentTime"].Value = rentInfo.RentTime.ToString("yyyy-MM-dd");
                row.Cells["dgv_MaturityTime"].Value = rentInfo.MaturityTime.ToString("yyyy-MM-dd");
                row.Cells["dgv_PayCycleOfMonth"].Value = rentInfo.PayCycleOfMonth;
                row.Cells["dgv_Advance"].Value = rentInfo.Advance;
                row.Cells["dgv_HouseData"].Value = "查看";

                // A record that has already matured shows only "已到期", and its reminder checks are
                // skipped. Otherwise the maturity reminder comes first and the charge reminder is
                // placed on a following line, with a day value of 0 meaning today. For example,
                // maturity in 3 days and a charge due today gives "距到期还有3天 \r\n今天需要收款".
                string messageString = string.Empty;
                int day = 0;
                if (rentInfo.IsMaturity)
                    messageString = "已到期";
                else
                {
                    if (rentInfo.IsTimeToRemindOfMaturity(out day))
                    {
                        if (day == 0)
                            messageString = "今天到期";
                        else
                            messageString = "距到期还有" + day.ToString() + "天";
                    }
                    // The line break is added only when a maturity text already exists, so a
                    // charge-only message does not start with an empty line.
                    if (!string.IsNullOrEmpty(messageString))
                        messageString += " \r\n";
                    if(rentInfo.IsTimeToRemindOfCharge(out day))
                    {
                        if (day == 0)
                            messageString += "今天需要收款";
                        else
                            messageString += "距收费还有" + day.ToString() + "天";
                    }
                }

                // The Msg cell is filled and coloured red only when there is a message; otherwise
                // it stays empty.
                if (!string.IsNullOrEmpty(messageString))
                {
                    row.Cells["dgv_Msg"].Style.ForeColor = Color.Red;
                    row.Cells["dgv_Msg"].Value = messageString;
                }

                row.Cells["dgv_Remarks"].Value = rentInfo.Remarks;
                row.Cells["dgv_Add"].Value = ResourceManager.GetImage("Images.btn_add_user_account.gif");
                row.Cells["dgv_Update"].Value = ResourceManager.GetImage("Images.btn_edit_user_account.gif");
                row.Cells["dgv_Delete"].Value = ResourceManager.GetImage("Images.btn_del_user_account.gif");
                row.Tag = rentInfo;
            }
        }

        /// <summary>
        /// 是否需要提示列。有已到期或快到期的，则需要
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private bool NeedMsgColumn(List<RentedHouseInfo> list)
        {
            // Returns true at the first record that has matured or is due a charge or maturity
            // reminder, and false for a null or empty list. Because || short-circuits, a matured
            // record never reaches the reminder calls, and the out day values are discarded.
            if (list != null)
            {
                foreach (RentedHouseInfo rentInfo in list)
                {
                    int chargeDay = 0;
                    int maturityDay = 0;
                    if (rentInfo.IsMaturity || rentInfo.IsTimeToRemindOfCharge(out chargeDay) || rentInfo.IsTimeToRemindOfMaturity(out maturityDay))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取搜索条件
        /// </summary>
        /// <returns></returns>
        private GetRentHouseInfoListSearchArgs GetSearchArgs()
        {
            // Key is the raw text box content, which is an empty string rather than null when the
            // box is empty. Any date bound that is not set keeps the default from
            // GetRentHouseInfoListSearchArgs.
            GetRentHouseInfoListSearchArgs flt = new GetRentHouseInfoListSearchArgs();
            flt.PageIndex = this.pgRent.PageIndex;
            flt.Key = this.tb_Key.Text;

            // A bound is used only when the picker's Value is non-null and its string form is
            // non-empty. It is parsed back with DateTime.Parse, so the string produced by
            // Value.ToString must be parseable in the current culture.
            if (this.time_RentTimeStart.Value != null && !string.IsNullOrEmpty(this.time_RentTimeStart.Value.ToString()))
            {
                flt.RentTimeStart = DateTime.Parse(this.time_RentTimeStart.Value.ToString());
            }

            if (this.time_RentTimeEnd.Value != null && !string.IsNullOrEmpty(this.time_RentTimeEnd.Value.ToString()))
            {
                flt.RentTimeEnd = DateTime.Parse(this.time_RentTimeEnd.Value.ToString());
            }

            if (this.time_MaturityTimeStart.Value != null && !string.IsNullOrEmpty(this.time_MaturityTimeStart.Value.ToString()))
            {
                flt.MaturityTimeStart = DateTime.Parse(this.time_MaturityTimeStart.Value.ToString());
            }

            if (this.time_MaturityTimeEnd.Value != null && !string.IsNullOrEmpty(this.time_MaturityTimeEnd.Value.ToString()))
            {
                flt.MaturityTimeEnd = DateTime.Parse(this.time_MaturityTimeEnd.Value.ToString());
            }

            // The field object itself is assigned, not a copy, so ChangeOrderbyArgs changes the
            // sort of every later query by mutating this object in place.
            flt.OrderByArgs = this.orderByArgs;
            return flt;
        }

        /// <summary>
        /// This is a two-step flow: first a house is picked, and only if that dialog returns OK
        /// with a non-null selection is the rental form opened, with an empty string as its second
        /// argument. The list reloads only when the rental form also returns OK. Failures are
        /// logged only, and the user sees no message.
        /// </summary>
        private void but_Add_Click(object sender, EventArgs e)
        {
            try
            {
                HouseData selectData = null;
                using (SelectRentHouseFrom frm = new SelectRentHouseFrom())
                {
                    frm.Icon = this.Icon;
                    if (frm.ShowDialog(this) == DialogResult.OK)
                        selectData = frm.SelectHouseData;
                }

                if (selectData != null)
                {
                    using (HasRentedHouseInfoForm frm = new HasRentedHouseInfoForm(selectData, ""))
                    {
                        frm.Icon = this.Icon;
                        if (frm.ShowDialog(this) == DialogResult.OK)
                            this.LoadData();
                    }
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }

        /// <summary>
        /// These two handlers are subscribed in InitializeComponent but do nothing; removing them
        /// requires removing those subscriptions as well.
        /// </summary>
        private void dgv_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgv_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Dispatches on the clicked column's Name. Each branch reads the record from the row's Tag
        /// that SetDgv set.
        /// </summary>
        private void dgv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string columnName = this.dgv.Columns[e.ColumnIndex].Name;
                if (columnName == "dgv_HouseData")
                {
                    RentedHouseInfo rentInfo = this.dgv.Rows[e.RowIndex].Tag as RentedHouseInfo;
                    // The full house record is fetched by HouseId; if it is not found, nothing is
                    // shown. It opens read-only as a modal dialog without an owner and is disposed
                    // explicitly afterwards.
                    HouseData houseData = HouseDbHelper.GetHouseData(rentInfo.HouseId);
                    if (houseData != null)
                    {
                        HouseEdit ent = new HouseEdit();
                        ent.BindHouseData(houseData);
                        ent.Icon = this.Icon;
                        ent.Text = houseData.Title;
                        ent.SetReadonly();
                        ent.ShowDialog();
                        ent.Dispose();
                    }
                }
                else if (columnName == "dgv_Add")
                {
                    // Passes the row's house with the same empty second argument that
                    // but_Add_Click uses, skipping the house picker. The update branch and the
                    // double-click pass the row's RentedGuid instead.
                    RentedHouseInfo rentInfo = this.dgv.Rows[e.RowIndex].Tag as RentedHouseInfo;
                    using (HasRentedHouseInfoForm frm = new HasRentedHouseInfoForm(rentInfo.HouseDataSimple, ""))
                    {
                        frm.Icon = this.Icon;
                        if (frm.ShowDialog(this) == DialogResult.OK)
                            this.LoadData();
                    }
                }
                else if (columnName == "dgv_Update")
                {
                    RentedHouseInfo rentInfo = this.dgv.Rows[e.RowIndex].Tag as RentedHouseInfo;
                    using (HasRentedHouseInfoForm frm = new HasRentedHouseInfoForm(rentInfo.HouseDataSimple, rentInfo.RentedGuid))
                    {
                        frm.Icon = this.Icon;
                        if (frm.ShowDialog(this) == DialogResult.OK)
                            this.LoadData();
                    }
                }
                else if (columnName == "dgv_Delete")
                {
                    // The record is read only after the user confirms, and the list is reloaded
                    // after the delete so the removed row disappears.
                    if (DialogResult.OK == MessageBox.Show("确认删除?", "确认删除", MessageBoxButtons.OKCancel))
                    {
                        RentedHouseInfo rentInfo = this.dgv.Rows[e.RowIndex].Tag as RentedHouseInfo;
                        HasRentedHouseRemindManager.Delete(rentInfo);
                        this.LoadData();
                    }
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }

        /// <summary>
        /// This is the shared entry for the search button, keyword typing, the date pickers and the
        /// pager. It wraps LoadData so that failures are logged instead of thrown.
        /// </summary>
        private void but_Search_Click(object sender, EventArgs e)
        {
            try
            {
                this.LoadData();
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Uses the parameterless fetch, so the keyword, dates, page and sort are all ignored. Only
        /// records for which IsTimeToRemindOfCharge is true are kept and shown as a single page.
        /// The sort buttons are not repainted, and the next LoadData call, for example on a page or
        /// filter change, replaces this view.
        /// </summary>
        private void but_Charge_Click(object sender, EventArgs e)
        {
            try
            {
                List<RentedHouseInfo> showList = new List<RentedHouseInfo>();
                List<RentedHouseInfo> allList = DataAccess.GetRentHouseInfoList();
                foreach(RentedHouseInfo rentInfo in  allList)
                {
                    int day = 0;
                    if (rentInfo.IsTimeToRemindOfCharge(out day))
                        showList.Add(rentInfo);
                }

                this.SetDgv(showList);
                this.pgRent.SetPager(1, showList.Count);
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Works the same way as the charge view, but filters only on IsTimeToRemindOfMaturity.
        /// </summary>
        private void but_Maturity_Click(object sender, EventArgs e)
        {
            try
            {
                List<RentedHouseInfo> showList = new List<RentedHouseInfo>();
                List<RentedHouseInfo> allList = DataAccess.GetRentHouseInfoList();
                foreach (RentedHouseInfo rentInfo in allList)
                {
                    int day = 0;
                    if (rentInfo.IsTimeToRemindOfMaturity(out day))
                        showList.Add(rentInfo);
                }

                this.SetDgv(showList);
                this.pgRent.SetPager(1, showList.Count);
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }

        /// <summary>
        /// After confirmation, DataAccess deletes the old records and the list reloads with the
        /// current filters, page and sort.
        /// </summary>
        private void but_DeleteOld_Click(object sender, EventArgs e)
        {
            try
            {
                if (DialogResult.OK == MessageBox.Show("您确认要删除已过期的房源吗?", "确认删除", MessageBoxButtons.OKCancel))
                {
                    DataAccess.DeleteOldRentHouseInfo();
                    this.LoadData();
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Reloads with the current keyword, dates, page and sort without clearing any of them; it
        /// mainly returns from the charge or maturity view to the filtered paged list.
        /// </summary>
        private void but_All_Click(object sender, EventArgs e)
        {
            try
            {
                this.LoadData();
            }
            catch(Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Opens the same edit form as the update icon. The RowIndex check excludes the header row,
        /// whose index is -1.
        /// </summary>
        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1)
                {
                    RentedHouseInfo rentInfo = this.dgv.Rows[e.RowIndex].Tag as RentedHouseInfo;
                    using (HasRentedHouseInfoForm frm = new HasRentedHouseInfoForm(rentInfo.HouseDataSimple, rentInfo.RentedGuid))
                    {
                        frm.Icon = this.Icon;
                        if (frm.ShowDialog(this) == DialogResult.OK)
                            this.LoadData();
                    }
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Every keystroke triggers a full reload. The pager index is not reset, so typing while on
        /// page 3 queries page 3 of the new result.
        /// </summary>
        private void tb_Key_TextChanged(object sender, EventArgs e)
        {
            but_Search_Click(null, null);
        }

        private void button_Orderby_AddTime_Click(object sender, EventArgs e)
        {
            this.ChangeOrderbyArgs(OrderByEnum.AddTime);
        }

        private void button_Orderby_RentTime_Click(object sender, EventArgs e)
        {
            this.ChangeOrderbyArgs(OrderByEnum.RentTime);
        }

        private void button_Orderby_MaturityTime_Click(object sender, EventArgs e)
        {
            this.ChangeOrderbyArgs(OrderByEnum.MaturityTime);
        }

        /// <summary>
        /// Clicking the current sort column toggles its direction; choosing a different column
        /// switches to it and starts with Desc. For example, RentTime Desc clicked on RentTime
        /// becomes RentTime Asc, and then clicking MaturityTime gives MaturityTime Desc. LoadData
        /// then repaints the buttons.
        /// </summary>
        private void ChangeOrderbyArgs(OrderByEnum orderByEnum)
        {
            if (this.orderByArgs.OrderBy == orderByEnum)
                this.orderByArgs.AscOrDesc = this.orderByArgs.AscOrDesc == AscOrDescEnum.Asc ? AscOrDescEnum.Desc : AscOrDescEnum.Asc;
            else
            {
                this.orderByArgs.OrderBy = orderByEnum;
                this.orderByArgs.AscOrDesc = AscOrDescEnum.Desc;
            }
            this.LoadData();
        }

        /// <summary>
        /// GetSearchArgs reads the new PageIndex from pgRent during the reload.
        /// </summary>
        private void pgRent_PageIndexChanged(object sender, EventArgs e)
        {
            but_Search_Click(null, null);
        }

        /// <summary>
        /// If there is no data, the method only reports that and returns, leaving the button
        /// enabled. Otherwise the button is disabled to prevent a second run, and nothing in this
        /// form re-enables it.
        /// </summary>
        private void buttonXP_U_Click(object sender, EventArgs e)
        {
            List<RentedHouseInfo> list = DataAccess.GetActiveData();
            if (list == null || list.Count == 0)
            {
                this.label_U.Text = "没有需要迁移的数据";
                return ;
            }

            this.buttonXP_U.Enabled = false;
            this.label_U.Text = "处理中,请稍等...";

            UpgradeNew.Init(list);
            // The handler is attached after Init and before Start, so it is already in place when
            // the work begins.
            UpgradeNew.ItemOverHandler += new Action<List<RentedHouseInfo>>(ItemOver);
            UpgradeNew.Start();

        }

        /// <summary>
        /// The callback may arrive on another thread, so the label update is run through Invoke on
        /// the form's thread. A null or empty list reports only "已完成"; otherwise the migrated count
        /// is shown. If Invoke throws, for example after the form has been disposed, the error is
        /// logged.
        /// </summary>
        private void ItemOver(List<RentedHouseInfo> list)
        {

            MethodInvoker showHandle = null;
            try
            {

                if (showHandle == null)
                    showHandle = delegate()
                    {
                        if (list == null || list.Count == 0)
                        {
                            this.label_U.Text = "已完成";
                        }
                        else
                        {
                            this.label_U.Text = "已完成，共迁移 " + list.Count + " 条数据";
                        }
                    };

                this.Invoke(showHandle);
            }
            catch (Exception err)
            {

                RemindLogManager.Error(err.ToString());
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the control tree and subscribes the event handlers. pnlMain, docked to fill the
        /// form, holds the migration notice, the migration button, label_U and panel_P. panel_P
        /// holds the grid, pager, toolbar buttons, filter labels and the sort bar panel1. The date
        /// pickers are not created here; InitTimeControl adds them to panel_P afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgv = new HouseClient.DevDataGridView();
            this.dgv_Msg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_Title = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_AreaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_HouseType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_RentTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_MaturityTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_PayCycleOfMonth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_Advance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_Remarks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv_HouseData = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dgv_Add = new System.Windows.Forms.DataGridViewImageColumn();
            this.dgv_Update = new System.Windows.Forms.DataGridViewImageColumn();
            this.dgv_Delete = new System.Windows.Forms.DataGridViewImageColumn();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.label_U = new System.Windows.Forms.Label();
            this.panel_P = new System.Windows.Forms.Panel();
            this.pgRent = new HouseClient.Pager();
            this.but_Add = new Gipmis.Client.Controls.ButtonXP();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_Orderby_RentTime = new Gipmis.Client.Controls.ButtonXP();
            this.button_Orderby_MaturityTime = new Gipmis.Client.Controls.ButtonXP();
            this.button_Orderby_AddTime = new Gipmis.Client.Controls.ButtonXP();
            this.lab_Orderby = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.but_Search = new Gipmis.Client.Controls.ButtonXP();
            this.tb_Key = new System.Windows.Forms.TextBox();
            this.lab_RentTime = new System.Windows.Forms.Label();
            this.but_Charge = new Gipmis.Client.Controls.ButtonXP();
            this.lab_MaturityTime = new System.Windows.Forms.Label();
            this.but_Maturity = new Gipmis.Client.Controls.ButtonXP();
            this.label4 = new System.Windows.Forms.Label();
            this.but_All = new Gipmis.Client.Controls.ButtonXP();
            this.label5 = new System.Windows.Forms.Label();
            this.but_DeleteOld = new Gipmis.Client.Controls.ButtonXP();
            this.buttonXP_U = new Gipmis.Client.Controls.ButtonXP();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.panel_P.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv.BackgroundColor = System.Drawing.Color.White;
            this.dgv.BgImage = null;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgv_Msg,
            this.dgv_Title,
            this.dgv_AreaName,
            this.dgv_HouseType,
            this.dgv_RentTime,
            this.dgv_MaturityTime,
            this.dgv_PayCycleOfMonth,
            this.dgv_Advance,
            this.dgv_Remarks,
            this.dgv_HouseData,
            this.dgv_Add,
            this.dgv_Update,
            this.dgv_Delete});
            this.dgv.Location = new System.Drawing.Point(3, 104);
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 23;
            this.dgv.Size = new System.Drawing.Size(1217, 323);
            this.dgv.TabIndex = 293;
            this.dgv.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellContentClick);
            this.dgv.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellDoubleClick);
            this.dgv.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellMouseEnter);
            this.dgv.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellMouseLeave);
            // 
            // dgv_Msg
            // 
            this.dgv_Msg.FillWeight = 6F;
            this.dgv_Msg.HeaderText = "";
            this.dgv_Msg.MinimumWidth = 100;
            this.dgv_Msg.Name = "dgv_Msg";
            this.dgv_Msg.ReadOnly = true;
            // 
            // dgv_Title
            // 
            this.dgv_Title.FillWeight = 20.05698F;
            this.dgv_Title.HeaderText = "标题";
            this.dgv_Title.MinimumWidth = 200;
            this.dgv_Title.Name = "dgv_Title";
            this.dgv_Title.ReadOnly = true;
            // 
            // dgv_AreaName
            // 
            this.dgv_AreaName.FillWeight = 13F;
            this.dgv_AreaName.HeaderText = "小区";
            this.dgv_AreaName.Name = "dgv_AreaName";
            this.dgv_AreaName.ReadOnly = true;
            // 
            // dgv_HouseType
            // 
            this.dgv_HouseType.FillWeight = 13F;
            this.dgv_HouseType.HeaderText = "房型";
            this.dgv_HouseType.Name = "dgv_HouseType";
            this.dgv_HouseType.ReadOnly = true;
            // 
            // dgv_RentTime
            // 
            this.dgv_RentTime.FillWeight = 13F;
            this.dgv_RentTime.HeaderText = "出租时间";
            this.dgv_RentTime.Name = "dgv_RentTime";
            this.dgv_RentTime.ReadOnly = true;
            // 
            // dgv_MaturityTime
            // 
            this.dgv_MaturityTime.FillWeight = 13F;
            this.dgv_MaturityTime.HeaderText = "到期时间";
            this.dgv_MaturityTime.Name = "dgv_MaturityTime";
            this.dgv_MaturityTime.ReadOnly = true;
            // 
            // dgv_PayCycleOfMonth
            // 
            this.dgv_PayCycleOfMonth.FillWeight = 13F;
            this.dgv_PayCycleOfMonth.HeaderText = "支付周期(月)";
            this.dgv_PayCycleOfMonth.Name = "dgv_PayCycleOfMonth";
            this.dgv_PayCycleOfMonth.ReadOnly = true;
            // 
            // dgv_Advance
            // 
            this.dgv_Advance.FillWeight = 13F;
            this.dgv_Advance.HeaderText = "提前付款(天)";
            this.dgv_Advance.Name = "dgv_Advance";
            this.dgv_Advance.ReadOnly = true;
            // 
            // dgv_Remarks
            // 
            this.dgv_Remarks.FillWeight = 13F;
            this.dgv_Remarks.HeaderText = "备注";
            this.dgv_Remarks.Name = "dgv_Remarks";
            this.dgv_Remarks.ReadOnly = true;
            // 
            // dgv_HouseData
            // 
            this.dgv_HouseData.FillWeight = 7F;
            this.dgv_HouseData.HeaderText = "原房源";
            this.dgv_HouseData.Name = "dgv_HouseData";
            // 
            // dgv_Add
            // 
            this.dgv_Add.FillWeight = 7F;
            this.dgv_Add.HeaderText = "";
            this.dgv_Add.Name = "dgv_Add";
            this.dgv_Add.ReadOnly = true;
            // 
            // dgv_Update
            // 
            this.dgv_Update.FillWeight = 7F;
            this.dgv_Update.HeaderText = "";
            this.dgv_Update.Name = "dgv_Update";
            this.dgv_Update.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dgv_Delete
            // 
            this.dgv_Delete.FillWeight = 7F;
            this.dgv_Delete.HeaderText = "";
            this.dgv_Delete.Name = "dgv_Delete";
            this.dgv_Delete.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.Controls.Add(this.label_U);
            this.pnlMain.Controls.Add(this.panel_P);
            this.pnlMain.Controls.Add(this.buttonXP_U);
            this.pnlMain.Controls.Add(this.label2);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1229, 557);
            this.pnlMain.TabIndex = 295;
            // 
            // label_U
            // 
            this.label_U.AutoSize = true;
            this.label_U.ForeColor = System.Drawing.Color.Red;
            this.label_U.Location = new System.Drawing.Point(169, 47);
            this.label_U.Name = "label_U";
            this.label_U.Size = new System.Drawing.Size(23, 12);
            this.label_U.TabIndex = 321;
            this.label_U.Text = "0/0";
            // 
            // panel_P
            // 
            this.panel_P.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_P.Controls.Add(this.dgv);
            this.panel_P.Controls.Add(this.pgRent);
            this.panel_P.Controls.Add(this.but_Add);
            this.panel_P.Controls.Add(this.panel1);
            this.panel_P.Controls.Add(this.label1);
            this.panel_P.Controls.Add(this.but_Search);
            this.panel_P.Controls.Add(this.tb_Key);
            this.panel_P.Controls.Add(this.lab_RentTime);
            this.panel_P.Controls.Add(this.but_Charge);
            this.panel_P.Controls.Add(this.lab_MaturityTime);
            this.panel_P.Controls.Add(this.but_Maturity);
            this.panel_P.Controls.Add(this.label4);
            this.panel_P.Controls.Add(this.but_All);
            this.panel_P.Controls.Add(this.label5);
            this.panel_P.Controls.Add(this.but_DeleteOld);
            this.panel_P.Location = new System.Drawing.Point(3, 88);
            this.panel_P.Name = "panel_P";
            this.panel_P.Size = new System.Drawing.Size(1223, 465);
            this.panel_P.TabIndex = 320;
            // 
            // pgRent
            // 
            this.pgRent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pgRent.AutoHideNav = true;
            this.pgRent.BackColor = System.Drawing.Color.White;
            this.pgRent.Font = new System.Drawing.Font("SimSun", 9F);
            this.pgRent.Location = new System.Drawing.Point(10, 430);
            this.pgRent.Margin = new System.Windows.Forms.Padding(0);
            this.pgRent.Name = "pgRent";
            this.pgRent.PageIndex = 1;
            this.pgRent.Size = new System.Drawing.Size(217, 26);
            this.pgRent.TabIndex = 306;
            this.pgRent.PageIndexChanged += new System.EventHandler(this.pgRent_PageIndexChanged);
            // 
            // but_Add
            // 
            this.but_Add.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.but_Add.DefaultScheme = true;
            this.but_Add.DialogResult = System.Windows.Forms.DialogResult.None;
            this.but_Add.Hint = "";
            this.but_Add.Location = new System.Drawing.Point(3, 3);
            this.but_Add.Name = "but_Add";
            this.but_Add.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Default;
            this.but_Add.Size = new System.Drawing.Size(127, 23);
            this.but_Add.TabIndex = 315;
            this.but_Add.Text = "添加已出租房源";
            this.but_Add.UseVisualStyleBackColor = false;
            this.but_Add.Click += new System.EventHandler(this.but_Add_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.button_Orderby_RentTime);
            this.panel1.Controls.Add(this.button_Orderby_MaturityTime);
            this.panel1.Controls.Add(this.button_Orderby_AddTime);
            this.panel1.Controls.Add(this.lab_Orderby);
            this.panel1.Location = new System.Drawing.Point(3, 65);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(608, 33);
            this.panel1.TabIndex = 317;
            // 
            // button_Orderby_RentTime
            // 
            this.button_Orderby_RentTime.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.button_Orderby_RentTime.DefaultScheme = true;
            this.button_Orderby_RentTime.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button_Orderby_RentTime.Hint = "";
            this.button_Orderby_RentTime.Location = new System.Drawing.Point(152, 4);
            this.button_Orderby_RentTime.Name = "button_Orderby_RentTime";
            this.button_Orderby_RentTime.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Default;
            this.button_Orderby_RentTime.Size = new System.Drawing.Size(78, 23);
            this.button_Orderby_RentTime.TabIndex = 320;
            this.button_Orderby_RentTime.Text = "出租时间";
            this.button_Orderby_RentTime.UseVisualStyleBackColor = false;
            this.button_Orderby_RentTime.Click += new System.EventHandler(this.button_Orderby_RentTime_Click);
            // 
            // button_Orderby_MaturityTime
            // 
            this.button_Orderby_MaturityTime.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.button_Orderby_MaturityTime.DefaultScheme = true;
            this.button_Orderby_MaturityTime.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button_Orderby_MaturityTime.Hint = "";
            this.button_Orderby_MaturityTime.Location = new System.Drawing.Point(235, 4);
            this.button_Orderby_MaturityTime.Name = "button_Orderby_MaturityTime";
            this.button_Orderby_MaturityTime.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Default;
            this.button_Orderby_MaturityTime.Size = new System.Drawing.Size(78, 23);
            this.button_Orderby_MaturityTime.TabIndex = 319;
            this.button_Orderby_MaturityTime.Text = "到期时间";
            this.button_Orderby_MaturityTime.UseVisualStyleBackColor = false;
            this.button_Orderby_MaturityTime.Click += new System.EventHandler(this.button_Orderby_MaturityTime_Click);
            // 
            // button_Orderby_AddTime
            // 
            this.button_Orderby_AddTime.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.button_Orderby_AddTime.DefaultScheme = true;
            this.button_Orderby_AddTime.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button_Orderby_AddTime.Hint = "";
            this.button_Orderby_AddTime.Location = new System.Drawing.Point(70, 4);
            this.button_Orderby_AddTime.Name = "button_Orderby_AddTime";
            this.button_Orderby_AddTime.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Default;
            this.button_Orderby_AddTime.Size = new System.Drawing.Size(78, 23);
            this.button_Orderby_AddTime.TabIndex = 318;
            this.button_Orderby_AddTime.Text = "添加时间";
            this.button_Orderby_AddTime.UseVisualStyleBackColor = false;
            this.button_Orderby_AddTime.Click += new System.EventHandler(this.button_Orderby_AddTime_Click);
            // 
            // lab_Orderby
            // 
            this.lab_Orderby.AutoSize = true;
            this.lab_Orderby.Location = new System.Drawing.Point(7, 9);
            this.lab_Orderby.Name = "lab_Orderby";
            this.lab_Orderby.Size = new System.Drawing.Size(53, 12);
            this.lab_Orderby.TabIndex = 318;
            this.lab_Orderby.Text = "默认排序";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 295;
            this.label1.Text = "标题/小区：";
            // 
            // but_Search
            // 
            this.but_Search.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.but_Search.DefaultScheme = true;
            this.but_Search.DialogResult = System.Windows.Forms.DialogResult.None;
            this.but_Search.Hint = "";
            this.but_Search.Location = new System.Drawing.Point(859, 35);
            this.but_Search.Name = "but_Search";
            this.but_Search.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Default;
            this.but_Search.Size = new System.Drawing.Size(61, 23);
            this.but_Search.TabIndex = 316;
            this.but_Search.Text = "搜索";
            this.but_Search.UseVisualStyleBackColor = false;
            this.but_Search.Click += new System.EventHandler(this.but_Search_Click);
            // 
            // tb_Key
            // 
            this.tb_Key.Location = new System.Drawing.Point(72, 35);
            this.tb_Key.Name = "tb_Key";
            this.tb_Key.Size = new System.Drawing.Size(114, 21);
            this.tb_Key.TabIndex = 296;
            this.tb_Key.TextChanged += new System.EventHandler(this.tb_Key_TextChanged);
            // 
            // lab_RentTime
            // 
            this.lab_RentTime.AutoSize = true;
            this.lab_RentTime.Location = new System.Drawing.Point(204, 39);
            this.lab_RentTime.Name = "lab_RentTime";
            this.lab_RentTime.Size = new System.Drawing.Size(65, 12);
            this.lab_RentTime.TabIndex = 297;
            this.lab_RentTime.Text = "出租时间：";
            // 
            // but_Charge
            // 
            this.but_Charge.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.but_Charge.DefaultScheme = true;
            this.but_Charge.DialogResult = System.Windows.Forms.DialogResult.None;
            this.but_Charge.Hint = "";
            this.but_Charge.Location = new System.Drawing.Point(136, 3);
            this.but_Charge.Name = "but_Charge";
            this.but_Charge.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Default;
            this.but_Charge.Size = new System.Drawing.Size(127, 23);
            this.but_Charge.TabIndex = 314;
            this.but_Charge.Text = "查看一周内付费房源";
            this.but_Charge.UseVisualStyleBackColor = false;
            this.but_Charge.Click += new System.EventHandler(this.but_Charge_Click);
            // 
            // lab_MaturityTime
            // 
            this.lab_MaturityTime.AutoSize = true;
            this.lab_MaturityTime.Location = new System.Drawing.Point(522, 39);
            this.lab_MaturityTime.Name = "lab_MaturityTime";
            this.lab_MaturityTime.Size = new System.Drawing.Size(65, 12);
            this.lab_MaturityTime.TabIndex = 298;
            this.lab_MaturityTime.Text = "到期时间：";
            // 
            // but_Maturity
            // 
            this.but_Maturity.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.but_Maturity.DefaultScheme = true;
            this.but_Maturity.DialogResult = System.Windows.Forms.DialogResult.None;
            this.but_Maturity.Hint = "";
            this.but_Maturity.Location = new System.Drawing.Point(269, 3);
            this.but_Maturity.Name = "but_Maturity";
            this.but_Maturity.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Default;
            this.but_Maturity.Size = new System.Drawing.Size(127, 23);
            this.but_Maturity.TabIndex = 313;
            this.but_Maturity.Text = "查看一周内到期房源";
            this.but_Maturity.UseVisualStyleBackColor = false;
            this.but_Maturity.Click += new System.EventHandler(this.but_Maturity_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(376, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 300;
            this.label4.Text = "-";
            // 
            // but_All
            // 
            this.but_All.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.but_All.DefaultScheme = true;
            this.but_All.DialogResult = System.Windows.Forms.DialogResult.None;
            this.but_All.Hint = "";
            this.but_All.Location = new System.Drawing.Point(402, 3);
            this.but_All.Name = "but_All";
            this.but_All.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Default;
            this.but_All.Size = new System.Drawing.Size(96, 23);
            this.but_All.TabIndex = 312;
            this.but_All.Text = "查看全部房源";
            this.but_All.UseVisualStyleBackColor = false;
            this.but_All.Click += new System.EventHandler(this.but_All_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(695, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(11, 12);
            this.label5.TabIndex = 303;
            this.label5.Text = "-";
            // 
            // but_DeleteOld
            // 
            this.but_DeleteOld.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.but_DeleteOld.DefaultScheme = true;
            this.but_DeleteOld.DialogResult = System.Windows.Forms.DialogResult.None;
            this.but_DeleteOld.Hint = "";
            this.but_DeleteOld.Location = new System.Drawing.Point(504, 3);
            this.but_DeleteOld.Name = "but_DeleteOld";
            this.but_DeleteOld.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Default;
            this.but_DeleteOld.Size = new System.Drawing.Size(105, 23);
            this.but_DeleteOld.TabIndex = 311;
            this.but_DeleteOld.Text = "删除已过期房源";
            this.but_DeleteOld.UseVisualStyleBackColor = false;
            this.but_DeleteOld.Click += new System.EventHandler(this.but_DeleteOld_Click);
            // 
            // buttonXP_U
            // 
            this.buttonXP_U.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonXP_U.DefaultScheme = true;
            this.buttonXP_U.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonXP_U.ForeColor = System.Drawing.Color.Red;
            this.buttonXP_U.Hint = "";
            this.buttonXP_U.Location = new System.Drawing.Point(12, 42);
            this.buttonXP_U.Name = "buttonXP_U";
            this.buttonXP_U.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Default;
            this.buttonXP_U.Size = new System.Drawing.Size(137, 23);
            this.buttonXP_U.TabIndex = 319;
            this.buttonXP_U.Text = "将数据迁移到新版本";
            this.buttonXP_U.TextColor = System.Drawing.Color.Red;
            this.buttonXP_U.UseVisualStyleBackColor = false;
            this.buttonXP_U.Click += new System.EventHandler(this.buttonXP_U_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(14, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(557, 12);
            this.label2.TabIndex = 318;
            this.label2.Text = "已出租房源管理将在一个月内下线，请使用新版本：  菜单 -> 房源管理- > 已出租房源管理(服务器版)";
            // 
            // HasRentedHouseListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1229, 557);
            this.Controls.Add(this.pnlMain);
            this.Name = "HasRentedHouseListForm";
            this.Text = "HasRentedHouseListForm";
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.panel_P.ResumeLayout(false);
            this.panel_P.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only during an explicit dispose, and base.Dispose then
            // releases the form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
