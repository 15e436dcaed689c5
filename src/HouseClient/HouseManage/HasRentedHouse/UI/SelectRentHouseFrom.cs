using System;
using System.Drawing;
using System.Windows.Forms;

namespace HouseClient.HouseManage.HasRentedHouse.UI
{
    /// <summary>
    /// Picks one of the user's houses for rent (searchable as the house lists are); OK leaves it in
    /// SelectHouseData.
    /// </summary>
    public class SelectRentHouseFrom : Form
    {
        private TextBox tb_Key;
        private DataGridView dgv;
        private Button but_OK;

        public HouseData SelectHouseData;

        public SelectRentHouseFrom()
        {
            InitializeComponent();
            LoadData();
        }

        private void LoadData()
        {
            try
            {
                dgv.Rows.Clear();
                foreach (HouseData house in HouseDbHelper.GetHouseList(HouseDataType.Rent, tb_Key.Text))
                {
                    DataGridViewRow row = dgv.Rows[dgv.Rows.Add(house.Title, house.AreaName, house.Address)];
                    row.Tag = house;
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error("SelectRentHouseFrom.LoadData", ex);
            }
        }

        private void but_OK_Click(object sender, EventArgs e)
        {
            if (dgv.CurrentRow == null)
            {
                MessageBox.Show("请选择房源。");
                return;
            }
            SelectHouseData = (HouseData)dgv.CurrentRow.Tag;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.tb_Key = new TextBox();
            this.dgv = new DataGridView();
            this.but_OK = new Button();
            Label label = new Label();

            label.AutoSize = true;
            label.Text = "关键字:";
            label.Location = new Point(12, 15);
            this.tb_Key.Location = new Point(70, 12);
            this.tb_Key.Width = 200;
            this.tb_Key.TextChanged += (sender, e) => LoadData();
            this.dgv.Columns.Add("Title", "标题");
            this.dgv.Columns.Add("AreaName", "小区");
            this.dgv.Columns.Add("Address", "地址");
            this.dgv.Location = new Point(12, 40);
            this.dgv.Size = new Size(560, 300);
            this.dgv.AllowUserToAddRows = false;
            this.dgv.ReadOnly = true;
            this.dgv.MultiSelect = false;
            this.dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv.BackgroundColor = Color.White;
            this.dgv.CellDoubleClick += (sender, e) => { if (e.RowIndex > -1) but_OK_Click(sender, e); };
            this.but_OK.Text = "确定";
            this.but_OK.Location = new Point(506, 350);
            this.but_OK.Size = new Size(66, 23);
            this.but_OK.Click += new EventHandler(this.but_OK_Click);

            this.Controls.Add(label);
            this.Controls.Add(this.tb_Key);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.but_OK);
            this.BackColor = Color.White;
            this.ClientSize = new Size(584, 385);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择出租房源";
        }
    }
}
