/*
 * Binds a DataGridView of check boxes to the user's per-site choices of which list kinds to watch.
 * Init stores the sub type and the grid, wires the click handlers and calls LoadData, which fills
 * row 0 as a select-all row and adds one row per matching sub site. Clicks then cascade check
 * states and may raise SelectedWebSiteHandler, and GetResult reads the grid back as keys such as
 * the sub key plus "-rent". Column names carry the sub type through ColKey, so the grid's columns
 * must already be named that way.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HouseClient.WebInfoExtracter.A;

namespace HouseClient.WebInfoExtracter
{
    public class WebsiteConfigView
    {
        private HouseDataSubType _subType;
        private DataGridView _dgv_Website;//存放站点配置信息

        public SelectedWebSiteHandler SelectedWebSiteHandler; 

        #region public method

        /// <summary>
        /// 初始化站点数据
        /// </summary>
        public void Init(HouseDataSubType subType, DataGridView dgv)
        {
            try
            {
                _subType = subType;
                _dgv_Website = dgv;
                // Both events go to one handler, and calling Init again adds them once more, so
                // each click would then be handled twice.
                _dgv_Website.CellContentClick += Dgv_Website_CellClick;
                _dgv_Website.CellContentDoubleClick += Dgv_Website_CellClick;
                LoadData();
            }
            catch (Exception e)
            {
                RemindLogManager.Error("DGV_WebsiteConfigProxy.Init error ", e);
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadData()
        {
            try
            {
                // Clearing first lets LoadData be called again without piling up rows. The new
                // first row is the select-all row that GetResult and the click handler treat as
                // index 0.
                _dgv_Website.Rows.Clear();
                DataGridViewRow tmpRow = _dgv_Website.Rows[_dgv_Website.Rows.Add()];
                tmpRow.Cells[ColKey("Col_WebsiteSub")].Value = "(全选)";

                List<string> userSites = ExtracterConfig.UserRemindSites;
                foreach (var website in WebsiteConfig.UserAreaWebsiteList)
                {
                    foreach (var sub in website.SubList)
                    {
                        // Only sub sites of the sub type given to Init get a row, and a site with
                        // several matching subs gets several rows under the same site name.
                        if (sub.SubType != _subType) continue;

                        DataGridViewRow tmpWebRow = _dgv_Website.Rows[_dgv_Website.Rows.Add()];
                        tmpWebRow.Cells[ColKey("Col_WebsiteSub")].Value = website.WebsiteName;
                        tmpWebRow.Cells[ColKey("Col_WebsiteSubKey")].Value = sub.SubKey;
                        if (sub.HasType(SpiderType.RentList))
                        {
                            // The stored choice is the sub key plus a suffix. GetResult writes the
                            // same four suffixes, so the two must stay in step.
                            tmpWebRow.Cells[ColKey("Col_Rent")].Value = Contains(userSites, sub.SubKey + "-rent");
                        }
                        else//该子站点未提供配置功能
                        {
                            //添加设置不可用
                            DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)tmpWebRow.Cells[ColKey("Col_Rent")];
                            // A kind the sub site does not offer is left unchecked, locked and
                            // grayed. The select-all loops skip read-only cells, so it stays off.
                            cell.ReadOnly = true; cell.Style.BackColor = Color.LightGray;
                        }
                        if (sub.HasType(SpiderType.SellList))
                        {
                            tmpWebRow.Cells[ColKey("Col_Sell")].Value = Contains(userSites, sub.SubKey + "-sell");
                        }
                        else//该子站点未提供配置功能
                        {
                            //添加设置不可用
                            DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)tmpWebRow.Cells[ColKey("Col_Sell")];
                            cell.ReadOnly = true; cell.Style.BackColor = Color.LightGray;
                        }
                        if (sub.HasType(SpiderType.ToHireList))
                        {
                            tmpWebRow.Cells[ColKey("Col_ToHire")].Value = Contains(userSites, sub.SubKey + "-tohire");
                        }
                        else//该子站点未提供配置功能
                        {
                            //添加设置不可用
                            DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)tmpWebRow.Cells[ColKey("Col_ToHire")];
                            cell.ReadOnly = true; cell.Style.BackColor = Color.LightGray;
                        }
                        if (sub.HasType(SpiderType.ToBuyList))
                        {
                            tmpWebRow.Cells[ColKey("Col_ToBuy")].Value = Contains(userSites, sub.SubKey + "-tobuy");
                        }
                        else//该子站点未提供配置功能
                        {
                            //添加设置不可用
                            DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)tmpWebRow.Cells[ColKey("Col_ToBuy")];
                            cell.ReadOnly = true; cell.Style.BackColor = Color.LightGray;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                RemindLogManager.Error("DGV_WebsiteConfigProxy.LoadData error ", e);
            }
        }

        public List<string> GetResult()
        {
            List<string> res = new List<string>();
           
            // Starting at 1 skips the select-all row. EditedFormattedValue is read so that a box
            // still being edited counts with the state it shows.
            for (int i = 1; i < _dgv_Website.Rows.Count; i++)
            {
                bool isEnable = false;
                // There is no catch here, so a row whose key cell is empty throws to the caller.
                string key = _dgv_Website.Rows[i].Cells[ColKey("Col_WebsiteSubKey")].Value.ToString();
                isEnable = _dgv_Website.Rows[i].Cells[ColKey("Col_Rent")].EditedFormattedValue.ToString() == "True";
                if (isEnable)
                {
                    string confKey = key + "-rent";
                    // The Contains check keeps one entry per key even when two rows share a sub
                    // key.
                    if (!res.Contains(confKey)) res.Add(confKey); 
                }

                isEnable = _dgv_Website.Rows[i].Cells[ColKey("Col_Sell")].EditedFormattedValue.ToString() == "True";
                if (isEnable)
                {
                    string confKey = key + "-sell";
                    if (!res.Contains(confKey)) res.Add(confKey);
                }
                isEnable = _dgv_Website.Rows[i].Cells[ColKey("Col_ToHire")].EditedFormattedValue.ToString() == "True";
                if (isEnable)
                {
                    string confKey = key + "-tohire";
                    if (!res.Contains(confKey)) res.Add(confKey);
                }
                isEnable = _dgv_Website.Rows[i].Cells[ColKey("Col_ToBuy")].EditedFormattedValue.ToString() == "True";
                if (isEnable)
                {
                    string confKey = key + "-tobuy";
                    if (!res.Contains(confKey)) res.Add(confKey);
                }
            }

            return res;
        }

        #endregion

        #region Event

        private void Dgv_Website_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A click on a cell that is not a check box fails this cast and ends in the catch,
                // which only logs it.
                DataGridViewCheckBoxCell checkCell = (DataGridViewCheckBoxCell)_dgv_Website.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (checkCell != null)
                {
                    // The click event comes before the edit is committed, so EditedFormattedValue
                    // gives the box's new state, which every branch below copies.
                    bool isEnable = _dgv_Website.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString() == "True";
                    //设置状态
                    if (e.ColumnIndex == 5 && e.RowIndex == 0)//选中全部
                    {
                        // Column 5 in row 0 sets columns 1 to 5 of every row, the select-all row
                        // included. For example, ticking it checks every unlocked box in the grid.
                        for (int i = 0; i < _dgv_Website.Rows.Count; i++)
                        {
                            for (int j = 1; j <= 5; j++)
                            {
                                checkCell = (DataGridViewCheckBoxCell)_dgv_Website.Rows[i].Cells[j];
                                if (checkCell != null && !checkCell.ReadOnly)
                                {
                                    _dgv_Website.Rows[i].Cells[j].Value = isEnable;
                                }
                            }
                        }
                    }
                    else if (e.RowIndex == 0)//选中所有站点
                    {
                        // Any other box in row 0 copies its state down that one column.
                        for (int i = 0; i < _dgv_Website.Rows.Count; i++)
                        {
                            checkCell = (DataGridViewCheckBoxCell)_dgv_Website.Rows[i].Cells[e.ColumnIndex];
                            if (checkCell != null && !checkCell.ReadOnly)
                            {
                                _dgv_Website.Rows[i].Cells[e.ColumnIndex].Value = isEnable;
                            }
                        }
                    }
                    else if (e.ColumnIndex == 5)//选择站点所有数据
                    {
                        // Column 5 in a site row sets columns 1 to 4 of that row only, because
                        // column 5 itself already holds the clicked state.
                        for (int i = 1; i < 5; i++)
                        {
                            checkCell = (DataGridViewCheckBoxCell)_dgv_Website.Rows[e.RowIndex].Cells[i];
                            if (checkCell != null && !checkCell.ReadOnly)
                            {
                                _dgv_Website.Rows[e.RowIndex].Cells[i].Value = isEnable;
                            }
                        }
                    }
                    // The handler is raised only when a box is turned on, never when one is
                    // cleared.
                    if (isEnable)
                    {
                        if (SelectedWebSiteHandler != null)
                        {
                            SelectedWebSiteHandler();
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                RemindLogManager.Error("DGV_WebsiteConfigProxy.Dgv_Website_CellClick error ", ee);
            }
        }

        #endregion

        #region private method

        /// <summary>
        /// Makes an exact, case-sensitive match by linear scan, and an empty list gives false.
        /// </summary>
        private bool Contains(List<string> list, string s)
        {
            foreach (var value in list)
            {
                if (value == s) return true;
            }
            return false;
        }

        private string ColKey(string key)
        {
            // Puts an underscore and the sub type's text before the first underscore of the name:
            // with a sub type that prints as X, "Col_Rent" becomes "Col_X_Rent". A name without an
            // underscore makes IndexOf return -1, and Insert then throws.
            return key.Insert(key.IndexOf("_"), "_" + _subType);
        }

        #endregion
    }
}
