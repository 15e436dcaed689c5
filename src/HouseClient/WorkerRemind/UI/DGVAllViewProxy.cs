/*
 * Static state drives one reminder grid. Init stores the owning form and the grid, loads the
 * button images and subscribes the click handlers, and it must run before LoadData or any click.
 * LoadData clears the grid and refills it from DataAccess.GetWorkerRemindItemAll using the last
 * search text, tagging each row with its WorkerRemindItem. Clicks on the edit, enable/disable and
 * delete columns, or a double click, change the database and WorkerRemindManager and then call
 * LoadData. The grid therefore shows freshly read rows rather than the objects that were edited.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;

using Gipmis.Client.Controls;

namespace HouseClient.WorkerRemind.UI
{
    public class DGVAllViewProxy
    {
        /// <summary>
        /// Owner for the edit dialog and source of its icon.
        /// </summary>
        static Form _from;
        static DataGridView _dgv;
        /// <summary>
        /// Null until SetSearchText runs, which makes LoadData list every reminder.
        /// </summary>
        static string _searchText;

        static Image imgEdit = null;
        static Image imgDelete = null;
        static Image imgEnabled = null;
        static Image imgDisenabled = null;

        /// <summary>
        /// Exceptions are logged, not thrown, and any fields set before the failure keep their
        /// values.
        /// </summary>
        public static void Init(Form from, DataGridView dgv)
        {
            try
            {
                _from = from;
                _dgv = dgv;

                imgEdit = ResourceManager.GetImage("Images.btn_edit_user_account.gif");
                imgDelete = ResourceManager.GetImage("Images.btn_del_user_account.gif");
                imgEnabled = ResourceManager.GetImage("Images.btn_enable.png");
                imgDisenabled = ResourceManager.GetImage("Images.btn_disable.png");

                _dgv.CellContentClick += new DataGridViewCellEventHandler(Dgv_Website_CellClick);
                _dgv.CellDoubleClick += new DataGridViewCellEventHandler(Dgv_Website_CellDoubleClick);
            }
            catch (Exception e)
            {
                RemindLogManager.Error(e.ToString());
            }
        }

        /// <summary>
        /// Stores the filter and reloads at once; later LoadData calls, such as those after a
        /// click, keep using it.
        /// </summary>
        public static void SetSearchText(string text)
        {
            _searchText = text;
            LoadData();
        }

        public static void LoadData()
        {
            try
            {
                // Rows are cleared before the query, so if the query throws, the error is logged
                // and the grid stays empty.
                _dgv.Rows.Clear();

                List<WorkerRemindItem> list = DataAccess.GetWorkerRemindItemAll(_searchText);
                if (list != null)
                {
                    foreach (WorkerRemindItem item in list)
                    {
                        AddRow(_dgv.Rows.Add(), item);
                    }
                }
            }
            catch (Exception e)
            {
                RemindLogManager.Error(e.ToString());
            }
        }

        /// <summary>
        /// Opens the edit dialog for the row's tagged item, modal to the stored form and using its
        /// icon. Returns true only when the dialog ends with OK, which tells callers to reload.
        /// </summary>
        static bool Update(int r)
        {
            bool flag = false;

            WorkerRemindItem item = _dgv.Rows[r].Tag as WorkerRemindItem;
            if (item != null)
            {
                using (UpdateRemindItemFrom from = new UpdateRemindItemFrom(item))
                {
                    from.Icon = _from.Icon;
                    if (from.ShowDialog(_from) == DialogResult.OK)
                    {
                        flag = true;
                    }
                }
                
            }
            return flag;

        }

        static void Dgv_Website_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            bool bLoadData = false;
            try
            {
                // Dispatches on the clicked column's name; any other column returns without
                // reloading.
                string name = _dgv.Columns[e.ColumnIndex].Name;
                if (name == "dgv_All_C_Update")
                {
                    bLoadData = Update(e.RowIndex);
                }
                else if (name == "dgv_All_C_Stop")
                {
                    WorkerRemindItem item = _dgv.Rows[e.RowIndex].Tag as WorkerRemindItem;
                    if (item != null)
                    {
                        //如果是用户自行定时提醒的，判断时间是否过期
                        if (item.RemindType == WorkerRemindType.SelectTime)
                        {
                            // Re-enabling a dated reminder is refused while its RemindCompleteTime
                            // is at or before now; the row stays inactive and nothing is written.
                            if (!item.IsActive)
                            {
                                if (item.RemindCompleteTime <= DateTime.Now)
                                {
                                    MessageBox.Show("提醒时间应大于当前系统时间，请修改提醒时间后再启用。");
                                    return;
                                }
                            }
                        }

                        // Only the id and new flag are passed, so item.IsActive still holds the
                        // state before the toggle. An item that was active is removed from
                        // WorkerRemindManager, and one that was inactive is added.
                        DataAccess.UpdateWorkerRemindItemIsActive(item.WorkerId, !item.IsActive);
                        if (item.IsActive)
                        {
                            WorkerRemindManager.Delte(item);
                        }
                        else
                        {
                            WorkerRemindManager.Add(item);
                        }
                        bLoadData = true;
                    }
                }
                else if (name == "dgv_All_C_Delete")
                {
                    WorkerRemindItem item = _dgv.Rows[e.RowIndex].Tag as WorkerRemindItem;
                    if (item != null)
                    {
                        // Only OK deletes; the row is removed from the database first, then from
                        // WorkerRemindManager.
                        if (DialogResult.OK == MessageBox.Show("确认删除?", "确认删除", MessageBoxButtons.OKCancel))
                        {
                            DataAccess.DeleteWorkerRemindItem(item.WorkerId);
                            WorkerRemindManager.Delte(item);
                            bLoadData = true;
                        }
                    }
                }
                else
                {
                    return;
                }

                if (bLoadData)
                {
                    LoadData();
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }

        static void Dgv_Website_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex -1 is the header row, which opens no dialog.
                if (e.RowIndex > -1)
                {
                    bool flag = Update(e.RowIndex);
                    if (flag)
                    {
                        LoadData();
                    }
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Fills one new row from the item and stores the item in Tag, which the click handlers
        /// read back. Inactive rows get a light gray background.
        /// </summary>
        static void AddRow(int rowIndex, WorkerRemindItem item)
        {
            DataGridViewRow row = _dgv.Rows[rowIndex];
            row.Height = 40;
            row.Cells["dgv_All_C_Text"].Value = item.Text;

            switch (item.RemindType)
            {
                case WorkerRemindType.SelectTime:
                    // Hour and minute are not zero-padded, so 9 and 5 display as 9:5.
                    row.Cells["dgv_All_C_RemindTime"].Value = string.Format("{0}  {1}:{2}", item.RemindTimeOfShotDate.ToString("yyyy-MM-dd"), item.RemindTimeOfHour, item.RemindTimeOfMinute);
                    break;
                case WorkerRemindType.RepeatEveryDay:
                    row.Cells["dgv_All_C_RemindTime"].Value = string.Format("      {0}  {1}:{2}", WorkerRemindTypeHelper.GetItem( WorkerRemindType.RepeatEveryDay).Text, item.RemindTimeOfHour, item.RemindTimeOfMinute);
                    break;
            }

            row.Cells["dgv_All_C_IsActive"].Value = item.IsActiveText;
            // Mono's Cells[name] setter inserts a cell instead of replacing it, so the image goes
            // into the column's own image cell.
            row.Cells["dgv_All_C_Update"].Value = CreateUpdateButton(item).Value;
            row.Cells["dgv_All_C_Stop"].Value = CreateStopButton(item).Value;
            row.Cells["dgv_All_C_Delete"].Value = CreateDeleteButton(item).Value;

            row.Tag = item;

            if (!item.IsActive)
            {
                row.DefaultCellStyle.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Each Create*Button method returns a new image cell, and AddRow copies only its Value
        /// into the row.
        /// </summary>
        public static DataGridViewImageCell CreateUpdateButton(WorkerRemindItem item)
        {
            return new DataGridViewImageCell() { Value = imgEdit };
        }

        public static DataGridViewImageCell CreateStopButton(WorkerRemindItem item)
        {
            // An active item shows the disable image, an inactive one the enable image.
            return new DataGridViewImageCell() { Value = item.IsActive ? imgDisenabled : imgEnabled };
        }

        public static DataGridViewImageCell CreateDeleteButton(WorkerRemindItem item)
        {
            return new DataGridViewImageCell() { Value = imgDelete };
        }
    }
}
