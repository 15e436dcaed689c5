using System;
using System.Drawing;
using System.Windows.Forms;
using HouseClientActions;

namespace HouseClient
{
    /// <summary>
    /// 房源跟进：录入窗口的"跟进"页上放 MainPanel，列出这条房源的跟进记录并可添加（经 HouseFollowUpM 本地或云端保存）。
    /// </summary>
    public class HouseFollowUpForm : BaseForm
    {
        private readonly HouseData _data;
        public Panel MainPanel;
        private ListView lvList;
        private ComboBox cbType;
        private TextBox txtContent;
        private Button btnAdd;

        public HouseFollowUpForm(HouseData data)
        {
            _data = data;
            MainPanel = new Panel();
            MainPanel.Size = new Size(930, 180);
            lvList = new ListView();
            lvList.View = View.Details;
            lvList.FullRowSelect = true;
            lvList.Columns.Add("时间", 130);
            lvList.Columns.Add("方式", 90);
            lvList.Columns.Add("内容", 460);
            lvList.Location = new Point(5, 5);
            lvList.Size = new Size(700, 170);
            lvList.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom;
            cbType = new ComboBox();
            cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbType.Items.AddRange(new object[] { "电话沟通", "实勘看房", "带客看房", "价格变动", "其他" });
            cbType.SelectedIndex = 0;
            cbType.Location = new Point(715, 5);
            cbType.Size = new Size(120, 20);
            txtContent = new TextBox();
            txtContent.Multiline = true;
            txtContent.Location = new Point(715, 32);
            txtContent.Size = new Size(205, 100);
            btnAdd = new Button();
            btnAdd.Text = "添加跟进";
            btnAdd.Location = new Point(715, 140);
            btnAdd.Click += new EventHandler(btnAdd_Click);
            MainPanel.Controls.AddRange(new Control[] { lvList, cbType, txtContent, btnAdd });
            this.Controls.Add(MainPanel);
        }

        /// <summary>
        /// 放进录入窗口时读出跟进记录；房源尚未保存时不能添加。
        /// </summary>
        public void InHouseEditFormOnLoad(HouseEdit edit)
        {
            if (_data == null || _data.DbId <= 0)
            {
                btnAdd.Enabled = false;
                txtContent.Text = "房源保存后才能添加跟进";
                return;
            }
            BindList();
        }

        public void ReSetHeight(int height)
        {
            MainPanel.Height = height;
            lvList.Height = Math.Max(50, height - 10);
        }

        private void BindList()
        {
            lvList.Items.Clear();
            HouseFollowUpSearchArgs args = new HouseFollowUpSearchArgs();
            args.HouseId = _data.DbId;
            HouseFollowUpSearchResult result = HouseFollowUpM.GetHouseFollowUpList(args);
            if (result.List == null)
            {
                return;
            }
            foreach (HouseFollowUp f in result.List)
            {
                ListViewItem item = new ListViewItem(f.Time.ToString("yyyy-MM-dd HH:mm"));
                item.SubItems.Add(f.Type);
                item.SubItems.Add(f.Content);
                lvList.Items.Add(item);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (txtContent.Text.Trim().Length == 0)
            {
                ShowError("请输入跟进内容", txtContent);
                return;
            }
            HouseFollowUpAddArgs args = new HouseFollowUpAddArgs();
            args.HouseFollowUp = new HouseFollowUp();
            args.HouseFollowUp.HouseId = _data.DbId;
            args.HouseFollowUp.UserId = HouseGlobal.CurrentUser.UserId;
            args.HouseFollowUp.Type = cbType.Text;
            args.HouseFollowUp.Content = txtContent.Text.Trim();
            args.HouseFollowUp.Time = DateTime.Now;
            if (HouseFollowUpM.SaveHouseFollowUp(args).Code == 200)
            {
                txtContent.Text = string.Empty;
                BindList();
            }
            else
            {
                ShowError("保存失败", btnAdd);
            }
        }
    }
}
