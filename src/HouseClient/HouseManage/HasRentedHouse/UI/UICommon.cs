/*
 * Highlights a DataGridView row while the pointer is over it and restores its colors afterwards.
 * Enter saves the row's colors in two static fields shared by all grids, so each Enter must be
 * followed by Leave on that row before the next Enter.
 */
using System.Drawing;
using System.Windows.Forms;
using HouseCommon;

namespace HouseClient.HouseManage.HasRentedHouse.UI
{
    public class UICommon
    {
        static Color TempBackColor = Color.Empty;
        static Color TempForeColor = Color.Empty;

        public static void CellMouseEnter(DataGridView dgv, int rowIndex )
        {
            // A negative index, such as -1 for the column header row, has no row to recolor.
            if (rowIndex < 0)
            {
                return;
            }

            TempBackColor = dgv.Rows[rowIndex].DefaultCellStyle.BackColor;//保存鼠标进入单元格前单元格的背景颜色
            TempForeColor = dgv.Rows[rowIndex].DefaultCellStyle.ForeColor;//保存鼠标进入单元格前单元格的前景颜色

            dgv.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Green;
            dgv.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.White;
        }

        public static void CellMouseLeave(DataGridView dgv,  int rowIndex)
        {
            if (rowIndex < 0)
            {
                return ;
            }
            // Restores the colors saved by the last CellMouseEnter; before any Enter they are
            // Color.Empty, which leaves the row using the grid's inherited style.
            dgv.Rows[rowIndex].DefaultCellStyle.BackColor = TempBackColor;
            dgv.Rows[rowIndex].DefaultCellStyle.ForeColor = TempForeColor;
        }
    }
}
