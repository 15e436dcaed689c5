/*
 * Window for managing the blacklist of phone numbers. It lists each number with a checkbox and
 * lets the user add one number, delete the ticked ones, find one, and export or import a .blist
 * text file with one number per line. Each change goes through BlackList and is followed by
 * LoadData, which syncs, rereads DataAccess and rebuilds the grid and the count label, so rows are
 * never edited in place. Errors are logged through RemindLogManager, and export and import also
 * show a message next to their button.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;


namespace HouseClient.WebInfoExtracter.UI
{
    public partial class BlackListForm : BaseForm
    {
        public BlackListForm()
        {
            InitializeComponent();
        }

        private void BlackListForm_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        private void LoadData()
        {
            try
            {
                // Sync runs before the read so the rebuilt grid and count reflect the synchronised
                // list.
                BlackList.Sync();

                dgv_BlackList.Rows.Clear();

                Dictionary<string, BlackInfo> dic = DataAccess.GetAllBlackList();

                DataGridViewRow row;

                foreach (string telNO in dic.Keys)
                {
                    row = dgv_BlackList.Rows[dgv_BlackList.Rows.Add()];

                    // The checkbox cell's Tag keeps the number so that delete and search can read
                    // it back without using the display column.
                    row.Cells["dgv_BlackList_Col_CBox"].Tag = telNO;
                    row.Cells["dgv_BlackList_Col_TelNO"].Value = telNO;
                }

                lab_Msg.Text = string.Format("黑名单中共有 {0} 个电话号", dic.Count);
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }

        private void but_Save_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textBox_TelNO.Text))
            {
                try
                {
                    BlackList.Add(textBox_TelNO.Text);

                    LoadData();

                    // After the reload this selects the first row, which is not necessarily the
                    // number just added.
                    dgv_BlackList.Rows[0].Selected = true;

                    textBox_TelNO.Text = string.Empty;
                }
                catch (Exception ex)
                {
                    RemindLogManager.Error(ex.ToString());
                }
            }
        }

        private void but_Delete_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> deleteTels = new List<string>();

                for (int i = 0; i < dgv_BlackList.Rows.Count; i++)
                {
                    // EditedFormattedValue counts a tick the user has made but not yet committed.
                    // It is compared as text with true.ToString(), which is "True".
                    if (dgv_BlackList.Rows[i].Cells["dgv_BlackList_Col_CBox"].EditedFormattedValue.ToString() == true.ToString())
                    {
                        deleteTels.Add(dgv_BlackList.Rows[i].Cells["dgv_BlackList_Col_CBox"].Tag.ToString());
                    }
                }

                // With nothing ticked, an empty list is still passed to Delete and the grid is
                // reloaded.
                BlackList.Delete(deleteTels);

                LoadData();
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }

        private void but_Search_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgv_BlackList.Rows.Count; i++)
            {
                // Exact text match against the Tag of column 0, the checkbox column. Only the
                // first match is selected, and nothing changes if no row matches.
                if (textBox_TelNO.Text == dgv_BlackList.Rows[i].Cells[0].Tag.ToString())
                {
                    dgv_BlackList.Rows[i].Selected = true;
                    break;
                }
            }
        }

        private void but_Export_Click(object sender, EventArgs e)
        {
            try
            {
                Dictionary<string, BlackInfo> dic = DataAccess.GetAllBlackList();

                if (dic.Count > 0)
                {
                    using (SaveFileDialog dlg = new SaveFileDialog())
                    {
                        dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        dlg.RestoreDirectory = true;
                        // Year, month, day and hour of server time are joined without zero
                        // padding, so month 1 day 12 and month 11 day 2 both produce "112" in the
                        // name.
                        dlg.FileName = string.Format("个人房源黑名单_{0}{1}{2}{3}",
                                                        HouseGlobal.SrvDateTime.Year,
                                                        HouseGlobal.SrvDateTime.Month,
                                                        HouseGlobal.SrvDateTime.Day,
                                                        HouseGlobal.SrvDateTime.Hour);

                        dlg.Filter = "黑名单列表|*.blist";


                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // The second argument true opens the file for appending, so exporting
                            // onto an existing file adds lines after its current content.
                            using (StreamWriter sw = new StreamWriter(dlg.FileName, true, Encoding.UTF8))
                            {
                                foreach (BlackInfo info in dic.Values)
                                {
                                    sw.WriteLine(info.TelNO);
                                }
                            }
                        }
                    }

                    ShowErrorEx("已导出", but_Export);
                }
                else
                {
                    ShowErrorEx("您的黑名单列表没有数据,不能导出.", but_Export);
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());

                ShowErrorEx("操做失败,请联系客服.", but_Export);
            }
        }

        private void but_Import_Click(object sender, EventArgs e)
        {
            try
            {
                Dictionary<string, BlackInfo> dic = DataAccess.GetAllBlackList();

                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    dlg.Filter = "黑名单列表|*.blist";
                    dlg.Multiselect = false;
                    dlg.RestoreDirectory = true;

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        string[] lines = File.ReadAllLines(dlg.FileName);

                        List<string> tels = new List<string>();

                        long tel = 0L;

                        foreach (string line in lines)
                        {
                            tel = 0L;

                            // Only lines that parse as a 64-bit integer are kept, and the original
                            // line text is added rather than the parsed number. For example,
                            // "13800000000" passes and "138-0000" is skipped.
                            if (long.TryParse(line, out tel))
                            {
                                tels.Add(line);
                            }
                        }

                        // An empty file, or one with no numeric lines, adds nothing and only shows
                        // a message.
                        if (tels.Count == 0)
                        {
                            ShowErrorEx("没有可导入的黑名单，请您检查导入的文件是否正确.", but_Import);
                        }
                        else
                        {
                            BlackList.AddList(tels);

                            LoadData();

                            ShowErrorEx("已导入.", but_Import);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());

                ShowErrorEx("操做失败,请联系客服.", but_Import);
            }
        }
    }
}
