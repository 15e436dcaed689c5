using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace HouseClient.FormTemplate
{
    /// <summary>
    /// 帮我写标题、帮我写内容：按房源资料列出几种写法，双击或点"使用"交给 SelectHandler。
    /// </summary>
    public class TemplateForm : BaseForm
    {
        private readonly HouseData _data;
        private readonly TemplateType _type;
        private ListBox lbList;
        private Button btnUse;

        public System.Action<string, TemplateType> SelectHandler;

        public TemplateForm(HouseData data, TemplateType type)
        {
            _data = data;
            _type = type;
            lbList = new ListBox();
            lbList.Location = new Point(10, 10);
            lbList.Size = new Size(560, 250);
            lbList.HorizontalScrollbar = true;
            lbList.DoubleClick += new EventHandler(btnUse_Click);
            btnUse = new Button();
            btnUse.Text = "使用";
            btnUse.Location = new Point(495, 268);
            btnUse.Click += new EventHandler(btnUse_Click);
            this.ClientSize = new Size(580, 300);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(lbList);
            this.Controls.Add(btnUse);
            foreach (string s in CreateList())
            {
                lbList.Items.Add(s);
            }
            if (lbList.Items.Count > 0)
            {
                lbList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 按房源资料写出的标题或内容。
        /// </summary>
        public List<string> CreateList()
        {
            HouseData d = _data;
            bool sale = d.DataType == HouseDataType.Sell;
            string price = sale ? d.Price + "万" : d.Price + "元/月";
            string room = d.HouseType.RoomCount + "室" + d.HouseType.OfficeCount + "厅" + d.HouseType.ToiletCount + "卫";
            string area = d.BuildArea + "平";
            List<string> list = new List<string>();
            if (_type == TemplateType.Title || _type == TemplateType.ExpandTitle)
            {
                list.Add(string.Format("{0} {1} {2} {3} {4}", d.AreaName, room, area, d.FitmentType, price));
                list.Add(string.Format("{0}{1} {2}{3} {4}", d.Wymc, d.AreaName, d.FitmentType, room, sale ? "诚心出售" : "拎包入住"));
                list.Add(string.Format("{0} {1}朝向好 {2} {3} 看房方便", d.AreaName, d.HouseOri, room, area));
            }
            else
            {
                string floor = d.HouseFloor.ProFloor + "/" + d.HouseFloor.FloorNum + "层";
                list.Add(string.Format("{0}{1}{2}，{3}，建筑面积{4}，{5}，{6}，{7}年建成，{8}{9}。", d.Wymc, d.CommName, d.AreaName, room, area, floor, d.FitmentType, d.HouseAge, sale ? "售价" : "租金", price));
                list.Add(string.Format("房屋位于{0}，{1}，{2}，朝{3}，采光好，{4}，小区环境优美，周边配套齐全，交通便利，{5}{6}。", d.AreaName, room, area, d.HouseOri, d.FitmentType, sale ? "诚心出售，价格" : "月租", price));
            }
            return list;
        }

        private void btnUse_Click(object sender, EventArgs e)
        {
            if (lbList.SelectedIndex > -1 && SelectHandler != null)
            {
                SelectHandler(lbList.SelectedItem.ToString(), _type);
                this.Close();
            }
        }
    }
}
