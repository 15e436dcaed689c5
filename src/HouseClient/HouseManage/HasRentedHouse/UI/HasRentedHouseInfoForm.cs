using System;
using System.Drawing;
using System.Windows.Forms;
using HouseClient.HouseManage.Rented;
using HouseCommon;

namespace HouseClient.HouseManage.HasRentedHouse.UI
{
    /// <summary>
    /// The rent record of one house: a new one when rentedGuid is empty, else the stored one.
    /// Saving sends it to the server and then stores it here; OK means saved.
    /// </summary>
    public class HasRentedHouseInfoForm : Form
    {
        private HouseData _house;
        private RentedHouseInfo _info;

        private Label lab_House;
        private DateTimePicker time_RentTime;
        private DateTimePicker time_MaturityTime;
        private NumericUpDown num_PayCycleOfMonth;
        private NumericUpDown num_Advance;
        private ComboBox cmb_AdvanceType;
        private TextBox tb_Remarks;
        private Button but_Save;

        public HasRentedHouseInfoForm(HouseData house, string rentedGuid)
        {
            _house = house;
            InitializeComponent();
            cmb_AdvanceType.Items.AddRange(AdvanceTypeHelper.GetAll().ToArray());
            lab_House.Text = house.Title;

            _info = string.IsNullOrEmpty(rentedGuid) ? null : DataAccess.GetRentHouseInfo(rentedGuid);
            if (_info == null)
            {
                _info = new RentedHouseInfo();
                _info.LastRemindTime = HouseDateTime.MinValue;
                time_RentTime.Value = DateTime.Today;
                time_MaturityTime.Value = DateTime.Today.AddYears(1);
                num_PayCycleOfMonth.Value = 3;
                num_Advance.Value = 7;
            }
            else
            {
                time_RentTime.Value = _info.RentTime;
                time_MaturityTime.Value = _info.MaturityTime;
                num_PayCycleOfMonth.Value = _info.PayCycleOfMonth;
                num_Advance.Value = _info.Advance;
                tb_Remarks.Text = _info.Remarks;
            }
            cmb_AdvanceType.SelectedItem = AdvanceTypeHelper.GetItem(_info.AdvanceType);
        }

        private void but_Save_Click(object sender, EventArgs e)
        {
            if (time_MaturityTime.Value.Date <= time_RentTime.Value.Date)
            {
                MessageBox.Show("到期时间应大于出租时间，请重新输入。");
                return;
            }
            try
            {
                _info.UserId = HouseGlobal.CurrentUser.UserId;
                _info.HouseId = _house.DbId;
                _info.RentTime = time_RentTime.Value.Date;
                // The lease runs to the end of its last day: "今天到期" that day, "已到期" after it.
                _info.MaturityTime = time_MaturityTime.Value.Date.AddDays(1).AddSeconds(-1);
                _info.PayCycleOfMonth = (int)num_PayCycleOfMonth.Value;
                _info.Advance = (int)num_Advance.Value;
                _info.AdvanceType = ((AdvanceTypeItem)cmb_AdvanceType.SelectedItem).Type;
                _info.Remarks = tb_Remarks.Text;
                HasRentedHouseRemindManager.Update(_info);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                RemindLogManager.Error("HasRentedHouseInfoForm.Save", ex);
                MessageBox.Show("保存失败，请稍后再试。");
            }
        }

        private void InitializeComponent()
        {
            this.lab_House = new Label();
            this.time_RentTime = new DateTimePicker();
            this.time_MaturityTime = new DateTimePicker();
            this.num_PayCycleOfMonth = new NumericUpDown();
            this.num_Advance = new NumericUpDown();
            this.cmb_AdvanceType = new ComboBox();
            this.tb_Remarks = new TextBox();
            this.but_Save = new Button();

            string[] labels = { "房源:", "出租时间:", "到期时间:", "付款周期(月):", "提前提醒:", "备注:" };
            for (int i = 0; i < labels.Length; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Text = labels[i];
                label.Location = new Point(18, 19 + i * 32);
                this.Controls.Add(label);
            }

            this.lab_House.AutoSize = true;
            this.lab_House.Location = new Point(110, 19);
            this.time_RentTime.Format = DateTimePickerFormat.Custom;
            this.time_RentTime.CustomFormat = "yyyy-MM-dd";
            this.time_RentTime.Location = new Point(110, 47);
            this.time_RentTime.Width = 120;
            this.time_MaturityTime.Format = DateTimePickerFormat.Custom;
            this.time_MaturityTime.CustomFormat = "yyyy-MM-dd";
            this.time_MaturityTime.Location = new Point(110, 79);
            this.time_MaturityTime.Width = 120;
            this.num_PayCycleOfMonth.Location = new Point(110, 111);
            this.num_PayCycleOfMonth.Width = 60;
            this.num_PayCycleOfMonth.Maximum = 120;
            this.num_Advance.Location = new Point(110, 143);
            this.num_Advance.Width = 60;
            this.num_Advance.Maximum = 365;
            this.cmb_AdvanceType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_AdvanceType.Location = new Point(176, 143);
            this.cmb_AdvanceType.Width = 54;
            this.tb_Remarks.Multiline = true;
            this.tb_Remarks.Location = new Point(110, 175);
            this.tb_Remarks.Size = new Size(220, 50);
            this.but_Save.Text = "保存";
            this.but_Save.Location = new Point(264, 238);
            this.but_Save.Size = new Size(66, 23);
            this.but_Save.Click += new EventHandler(this.but_Save_Click);

            this.Controls.Add(this.lab_House);
            this.Controls.Add(this.time_RentTime);
            this.Controls.Add(this.time_MaturityTime);
            this.Controls.Add(this.num_PayCycleOfMonth);
            this.Controls.Add(this.num_Advance);
            this.Controls.Add(this.cmb_AdvanceType);
            this.Controls.Add(this.tb_Remarks);
            this.Controls.Add(this.but_Save);
            this.BackColor = Color.White;
            this.ClientSize = new Size(350, 275);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "出租信息";
        }
    }
}
