using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 房源统计：本地房源按物业类型分出售、出租的条数
    /// </summary>
    public class HouseStatisticsForm : Form
    {
        private readonly DataGridView _grid = new DataGridView();

        public HouseStatisticsForm()
        {
            _grid.Dock = DockStyle.Fill;
            _grid.ReadOnly = true;
            _grid.AllowUserToAddRows = false;
            _grid.RowHeadersVisible = false;
            _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _grid.Columns.Add("colSubType", "物业类型");
            _grid.Columns.Add("colSell", "出售");
            _grid.Columns.Add("colRent", "出租");
            this.Controls.Add(_grid);
            this.ClientSize = new Size(400, 330);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "房源统计";
            List<HouseData> list = HouseDbHelper.GetHouseList(HouseDataType.Sell, string.Empty);
            list.AddRange(HouseDbHelper.GetHouseList(HouseDataType.Rent, string.Empty));
            Fill(list);
        }

        private void Fill(List<HouseData> list)
        {
            SortedDictionary<HouseDataSubType, int[]> counts = new SortedDictionary<HouseDataSubType, int[]>();
            int[] total = new int[2];
            foreach (HouseData data in list)
            {
                int[] c;
                if (!counts.TryGetValue(data.SubType, out c))
                {
                    c = new int[2];
                    counts[data.SubType] = c;
                }
                int i = data.DataType == HouseDataType.Rent ? 1 : 0;
                c[i]++;
                total[i]++;
            }
            foreach (KeyValuePair<HouseDataSubType, int[]> kp in counts)
            {
                _grid.Rows.Add(new HouseData() { SubType = kp.Key }.SubTypeName, kp.Value[0], kp.Value[1]);
            }
            _grid.Rows.Add("合计", total[0], total[1]);
        }
    }
}
