/*
 * Lets the user search houses page by page and pick up to a set number of them in a modal dialog,
 * then hands the picks to a multi-select container. Search results go into dgv_1 and the picks
 * into dgv_2. Both grids keep each row's CompanyHouseData in row.Tag, so their click handlers get
 * the object back without looking it up. SelectedHouseList is the shared state: SelectHouse and
 * DeleteHouse change it and then redraw dgv_2 from it. CombineContainer reads it after ShowDialog
 * returns. GetSelmulContainerValue turns the container's items back into an id-to-text dictionary.
 */
using Evsaria.House.Erp.ErpControl.SelectMultiple;
using HouseClient;
using WebInfoExtracter = HouseClient.WebInfoExtracter;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Evsaria.House.Erp.Ui.FollowUp
{
    /// <summary>
    /// 选择房源
    /// </summary>
    public partial class SelectHouseForm :DialogBaseForm
    {
        /// <summary>
        /// One request object is reused for every search; LoadSearchArgs overwrites its fields
        /// before each call, so no value from an earlier search carries over.
        /// </summary>
        private Common.House_GetList_Req _houseSearchReq = new Common.House_GetList_Req();

        /// <summary>
        /// 最多可选择的房源数量
        /// </summary>
        public int SelectMaxCount = 10;
        /// <summary>
        /// 已选择的房源
        /// </summary>
        public List<Common.CompanyHouseData> SelectedHouseList = new List<Common.CompanyHouseData>();

        /// <summary>
        /// Defaults to rental listings by passing 出租 to the other constructor.
        /// </summary>
        private SelectHouseForm()
            : this(WebInfoExtracter.SpiderType.出租)
        {
 
        }
        private SelectHouseForm(WebInfoExtracter.SpiderType spiderType)
        {
            InitializeComponent();

            // Index 0 is 出租 and index 1 is 出售, matching the order of the items added to the combo
            // box; any other SpiderType value falls to index 1.
            this.cbox_SpiderType.SelectedIndex = spiderType == WebInfoExtracter.SpiderType.出租 ? 0 : 1;
            Init();//初始化
            // SelectedHouseList is still empty here, so this call only clears dgv_2 and attaches a
            // fresh tag.
            DGV2BindData(SelectedHouseList);
        }
        

        private void button1_Click(object sender, EventArgs e)
        {
            this.pager.Visible = true; //首次点击数据后可见
            // A new search always restarts at page 1, whatever page was showing before.
            this.pager.PageIndex = 1;
            LoadData();
        }
        /// <summary>
        /// 初始化form或控件
        /// </summary>
        private void Init()
        {
            InitPotForm();
            InitDataGridView();
            // Stays hidden until the first search.
            this.pager.Visible = false;//页码控件不可见
        }
        private void InitPotForm()
        {
            
        }
        //初始化表格
        private void InitDataGridView()
        {
            //已搜索的房源表格
            {
                Common.ErpWinFormStyle.ErpDataGridView.InitDataGridView(dgv_1);   //自定义样式
                dgv_1.ColumnHeadersHeight = 24;
                dgv_1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dgv_1.CellClick += new DataGridViewCellEventHandler((sender, e) =>
                {
                    // A row index of -1 means the header row, which has no house in its Tag.
                    if (e.RowIndex < 0) return;
                    if (dgv_1.Columns[e.ColumnIndex].Name == dgv1_Col_Select.Name)
                    {
                        // Tag was set by DGV1BindData; the cast is "as", so a row without a house
                        // gives null.
                        Common.CompanyHouseData house = dgv_1.Rows[e.RowIndex].Tag as Common.CompanyHouseData;
                        this.SelectHouse(house);
                        return;
                    }

                });

            }
            //已选房源表格
            {
                Common.ErpWinFormStyle.ErpDataGridView.InitDataGridView(dgv_2);   //自定义样式
                dgv_2.ColumnHeadersHeight = 24;
                dgv_2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                // Same pattern as dgv_1, but the link column removes the house instead of adding
                // it.
                dgv_2.CellClick += new DataGridViewCellEventHandler((sender, e) =>
                {
                    if (e.RowIndex < 0) return;
                    if (dgv_2.Columns[e.ColumnIndex].Name == dgv2_Col_Delete.Name)
                    {
                        Common.CompanyHouseData house = dgv_2.Rows[e.RowIndex].Tag as Common.CompanyHouseData;
                        this.DeleteHouse(house);
                        return;
                    }

                });
            }
        }
        /// <summary>
        /// Called by both the search button and the pager, so changing pages keeps the current
        /// filter text and only changes PageIndex.
        /// </summary>
        private void LoadData()
        {
            LoadSearchArgs();//提取控件中的搜索参数

            Common.House_GetList_Resp resp = null;
            
            // resp is shared through the closures: the second delegate reads what the first wrote,
            // so it depends on AsynCall running it after the first has finished.
            CompanyClientGlobal.Root.AsynCall(this.dgv_1, this.panel_body, () =>
            {
                resp = ErpService.House_GetList(CompanyClientGlobal.Root.JoinCompanyInfo, this._houseSearchReq);
            }, () =>
            {
                // Page count and total row count from the response drive the pager's navigation.
                this.pager.SetPager(resp.PageCount, resp.DataCount);//设置页数和控件位置
                this.DGV1BindData(resp.DataList);
            });

        }
        /// <summary>
        /// 提取控件中的搜索参数
        /// </summary>
        private void LoadSearchArgs()
        {
            // The page size is fixed at 10 rows, which fits the height of dgv_1.
            _houseSearchReq.PageSize = 10;
            _houseSearchReq.PageIndex = this.pager.PageIndex;//设置页符          
            _houseSearchReq.CompanyId = CompanyClientGlobal.Root.JoinCompanyInfo.CompanyInfo.CompanyId;
            _houseSearchReq.AreaName = this.textBox_AreaName.Text.Trim();
            // Every "H" is removed before parsing, so "H123" gives 123. Text that still does not
            // parse, such as "abc" or an empty box, makes TryParse store 0 in HouseId.
            int.TryParse(this.textBox_HouseId.Text.Replace("H", "").Trim(), out _houseSearchReq.HouseId);
            _houseSearchReq.HouseCode = this.textBox_HouseCode.Text.Trim();
            // Uses the same index mapping as the constructor: 0 is rental, anything else is sale.
            _houseSearchReq.HouseDataType = this.cbox_SpiderType.SelectedIndex == 0 ? HouseDataType.出租 : HouseDataType.出售;
        }
        private void DGV1BindData(List<Common.CompanyHouseData> list)
        {
            // The grid is rebuilt from scratch on each page, so rows from the previous page never
            // remain.
            dgv_1.Rows.Clear();
            dgv_1.Tag = new Common.DataGridViewTag();

            //绑定控件,展示数据           
            foreach (Common.CompanyHouseData house in list)
            {
                // Rows.Add() returns the new row's index, which is used to fetch the row itself.
                DataGridViewRow row = dgv_1.Rows[dgv_1.Rows.Add()];
                row.Cells[dgv1_Col_HouseId.Name].Value = house.HouseSysNO;
                row.Cells[dgv1_Col_HouseCode.Name].Value = house.HouseData.HouseCode;
                row.Cells[dgv1_Col_AreaName.Name].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                // The leading space, together with left alignment, keeps the estate name off the
                // cell border.
                row.Cells[dgv1_Col_AreaName.Name].Value = " " + house.HouseData.AreaName;
                // Only 出售 is shown green; every other status is shown red.
                row.Cells[dgv1_Col_HouseStatus.Name].Style.ForeColor = house.HouseStatus == Common.HouseStatusEnum.出售 ? Color.Green : Color.Red;
                row.Cells[dgv1_Col_HouseStatus.Name].Value = Partner.Common.EnumText.Get(house.HouseStatus);
                // Shown as floor/total floors, e.g. ProFloor 5 and FloorNum 18 give "5/18".
                row.Cells[dgv1_Col_Floor.Name].Value = string.Format("{0}/{1}", house.HouseData.HouseFloor.ProFloor, house.HouseData.HouseFloor.FloorNum);
                // Rooms-halls-toilets, e.g. 3, 2 and 1 give "3-2-1".
                row.Cells[dgv1_Col_HouseType.Name].Value = string.Format("{0}-{1}-{2}",
                    house.HouseData.HouseType.RoomCount, house.HouseData.HouseType.OfficeCount, house.HouseData.HouseType.ToiletCount);
                row.Cells[dgv1_Col_BuildArea.Name].Value = house.HouseData.BuildArea;
                row.Cells[dgv1_Col_Price.Name].Value = house.TypePriceText;
                row.Cells[dgv1_Col_Select.Name].Value = "选择";
                // The click handler on dgv_1 reads this Tag back.
                row.Tag = house;
            }
        }
        /// <summary>
        /// 选择该房源,显示在已选区
        /// </summary>
        /// <param name="selData"></param>
        private void SelectHouse(Common.CompanyHouseData selData)
        {
            //先查找选择区是否已经存在该房源
            bool exist = false;
            // Duplicates are found by HouseData.DbId, not by reference, because the same house can
            // come back as a new object after a page reload.
            foreach(Common.CompanyHouseData house in this.SelectedHouseList)
            {
                if (house.HouseData.DbId == selData.HouseData.DbId)
                {
                    exist = true;
                    break;
                }
            }
            
            if (!exist)//只有房源不存在才添加
            {
                // The limit is checked only for new houses. With a maximum of 10 and 10 already
                // chosen, an 11th shows the message and returns before dgv_2 is redrawn.
                if (this.SelectedHouseList.Count >= this.SelectMaxCount)
                {
                    ShowMessage("最多选择" + this.SelectMaxCount + "个房源",dgv_1);
                    return;
                }
                this.SelectedHouseList.Add(selData);
            }
            // Runs even when the house was already chosen; the list is unchanged, so dgv_2 looks
            // the same.
            DGV2BindData(this.SelectedHouseList);//重新加载已选择的数据
        }
        
        /// <summary>
        /// 删除选择的房源
        /// </summary>
        /// <param name="selData"></param>
        private void DeleteHouse(Common.CompanyHouseData selData)
        {
            //找到被删除的房源
            Common.CompanyHouseData deletedHouse = null;
            foreach (Common.CompanyHouseData house in this.SelectedHouseList)
            {
                // Matches by DbId, so the object removed is the one held in the list, even if a
                // different instance was passed in.
                if (house.HouseData.DbId == selData.HouseData.DbId)
                {
                    deletedHouse = house;//记录需要删除的房源
                    break;
                }
            }

            // If no match was found, deletedHouse is null and List.Remove returns false without
            // changing the list.
            this.SelectedHouseList.Remove(deletedHouse);//删除该房源    
        
            DGV2BindData(this.SelectedHouseList);
        }

        private void DGV2BindData(List<Common.CompanyHouseData> list)
        {
            dgv_2.Rows.Clear();
            dgv_2.Tag = new Common.DataGridViewTag();

            //绑定控件,展示数据           
            foreach (Evsaria.House.Erp.Common.CompanyHouseData house in list)
            {
                // Same layout as DGV1BindData, except the last column holds a delete link.
                DataGridViewRow row = dgv_2.Rows[dgv_2.Rows.Add()];
                row.Cells[dgv2_Col_HouseId.Name].Value = house.HouseSysNO;
                row.Cells[dgv2_Col_HouseCode.Name].Value = house.HouseData.HouseCode;
                row.Cells[dgv2_Col_AreaName.Name].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                row.Cells[dgv2_Col_AreaName.Name].Value = " " + house.HouseData.AreaName;
                row.Cells[dgv2_Col_HouseStatus.Name].Style.ForeColor = house.HouseStatus == Common.HouseStatusEnum.出售 ? Color.Green : Color.Red;
                row.Cells[dgv2_Col_HouseStatus.Name].Value = Partner.Common.EnumText.Get(house.HouseStatus);
                row.Cells[dgv2_Col_Floor.Name].Value = string.Format("{0}/{1}", house.HouseData.HouseFloor.ProFloor, house.HouseData.HouseFloor.FloorNum);
                row.Cells[dgv2_Col_HouseType.Name].Value = string.Format("{0}-{1}-{2}",
                    house.HouseData.HouseType.RoomCount, house.HouseData.HouseType.OfficeCount, house.HouseData.HouseType.ToiletCount);
                row.Cells[dgv2_Col_BuildArea.Name].Value = house.HouseData.BuildArea;
                row.Cells[dgv2_Col_Price.Name].Value = house.TypePriceText;
                row.Cells[dgv2_Col_Delete.Name].Value = "删除";
                row.Tag = house;
            }
        }

        private void pager_PageIndexChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private void button_submit_Click(object sender, EventArgs e)
        {
            // The form only closes; callers read SelectedHouseList after ShowDialog returns.
            this.Close();
        }
       

        #region----工具方法----

        /// <summary>
        /// 转化类型为  List[ErpSelectedItem<key,text>]
        /// </summary>
        /// <param name="customerList"></param>
        /// <returns></returns>
        private static List<ErpSelectedItem> Convert(List<Erp.Common.CompanyHouseData> customerList)
        {
            List<ErpSelectedItem> selItemList = new List<ErpSelectedItem>();
            foreach (Erp.Common.CompanyHouseData house in customerList)
            {
                // The key is DbId as a string and Value keeps the whole house object, so the
                // reverse Convert can rebuild the text.
                selItemList.Add(new ErpSelectedItem()
                {
                    Key = house.HouseData.DbId.ToString(),
                    Value = house,
                    Text = house.GetSimpleInfo1()
                });
            }
            return selItemList;
        }
        /// <summary>
        /// 转化类型为  List[ErpSelectedItem<key,text>]
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        private static List<ErpSelectedItem> Convert(Dictionary<int, string> dic)
        {
            List<ErpSelectedItem> selItemList = new List<ErpSelectedItem>();
            foreach ( KeyValuePair<int,string> kp in dic)
            {
                // Value here is the int key rather than a house, so the reverse Convert falls back
                // to item.Text for these items.
                selItemList.Add(new ErpSelectedItem()
                {
                    Key = kp.Key.ToString(),
                    Value = kp.Key,
                    Text = kp.Value
                });
            }
            return selItemList;
        }
        /// <summary>
        /// 转化类型为 Dictionary〈ID, [标题|详情]〉
        /// </summary>
        /// <param name="list"></param>
        /// <param name="dic"></param>
        private static void Convert(List<ErpSelectedItem> list, out Dictionary<int, string> dic)
        {
            dic = new Dictionary<int, string>();
            foreach (ErpSelectedItem item in list)
            {
                // House items get fresh text from GetSimpleInfo1; any other item keeps its stored
                // Text.
                string text = item.Value is Erp.Common.CompanyHouseData ? ((Erp.Common.CompanyHouseData)item.Value).GetSimpleInfo1() : item.Text;
                // int.Parse throws on a key that is not numeric. A repeated key overwrites the
                // earlier entry, so the last item wins.
                dic[int.Parse(item.Key)] = text;
            }
            
        } 
        #endregion

        #region----静态方法----

        /// <summary>
        /// 弹窗选择 房源
        /// </summary>
        /// <param name="selmulContainer"></param>
        /// <param name="spiderType">出租或出售</param>
        /// <param name="dic">已选择的房源</param>
        /// <param name="selectMaxCount">最多可选择的数量</param>
        public static void CombineContainer(ErpSelectMultipleContainer selmulContainer, WebInfoExtracter.SpiderType spiderType, Dictionary<int, string> dic, int selectMaxCount)
        {

            selmulContainer.linklab_sel.Text = "选择房源";
            // Shows the houses passed in through dic before the dialog has ever been opened.
            List<ErpSelectedItem> selItemList = SelectHouseForm.Convert(dic);
            selmulContainer.BindData(selItemList);

            //查询回调
            selmulContainer.SelectClickedHandler = () =>
            {
                // Each click builds a new form whose SelectedHouseList starts empty, so the
                // container's items are replaced by what is picked during that session.
                using (SelectHouseForm form = new SelectHouseForm(spiderType))
                {
                    form.SelectMaxCount = selectMaxCount;//设置选择最大数量
                    form.ShowDialog();
                    
                    List<ErpSelectedItem> selList = SelectHouseForm.Convert(form.SelectedHouseList);
                    selmulContainer.BindData(selList);
                }
            };
        }

        public static Dictionary<int,string> GetSelmulContainerValue(ErpSelectMultipleContainer selmulContainer)
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();
            // The dictionary created above is replaced by the out parameter, so the returned one
            // is the one Convert builds.
            SelectHouseForm.Convert(selmulContainer.DD_SelectedList, out dic);

            return dic;
        }

        #endregion
    }
}
