using System.Drawing;
using System.Windows.Forms;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 界面统一样式
    /// </summary>
    public static class ErpWinFormStyle
    {
        private static Color _buttonBackColor = ColorTranslator.FromHtml("#77AFD6");
        private static Color _selectedBackColor = ColorTranslator.FromHtml("#414F6B");
        private static Color _panelBackColor = ColorTranslator.FromHtml("#E0E7F4");

        /// <summary>
        /// 功能按钮样式,width为按钮宽度
        /// </summary>
        public static void SetButtonStyle12(Button button, int width)
        {
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.BackColor = _buttonBackColor;
            button.ForeColor = Color.White;
            button.Width = width;
        }

        /// <summary>
        /// 操作面板样式
        /// </summary>
        public static void SetPanelStyle11(Panel panel)
        {
            panel.BackColor = _panelBackColor;
            panel.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// 内容面板样式
        /// </summary>
        public static void SetPanelStyle12(Panel panel)
        {
            panel.BackColor = Color.White;
            panel.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// 菜单按钮的选中样式
        /// </summary>
        public static void SetMenuButtonSelected(Button button)
        {
            SetButtonSelectedStyle1_1(button);
        }

        /// <summary>
        /// 切换按钮:未选中
        /// </summary>
        public static void SetButtonSelectedStyle1_0(Button button)
        {
            button.FlatStyle = FlatStyle.Flat;
            button.BackColor = Color.White;
            button.ForeColor = Color.Black;
        }

        /// <summary>
        /// 切换按钮:选中
        /// </summary>
        public static void SetButtonSelectedStyle1_1(Button button)
        {
            button.FlatStyle = FlatStyle.Flat;
            button.BackColor = _selectedBackColor;
            button.ForeColor = Color.White;
        }

        /// <summary>
        /// 列表样式
        /// </summary>
        public static class ErpDataGridView
        {
            public static void InitDataGridView(DataGridView dgv)
            {
                dgv.AllowUserToAddRows = false;
                dgv.AllowUserToDeleteRows = false;
                dgv.AllowUserToResizeRows = false;
                dgv.RowHeadersVisible = false;
                dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgv.BackgroundColor = Color.White;
                dgv.BorderStyle = BorderStyle.None;
                dgv.GridColor = ColorTranslator.FromHtml("#E0E7F4");
                dgv.EnableHeadersVisualStyles = false;
                dgv.ColumnHeadersDefaultCellStyle.BackColor = ColorTranslator.FromHtml("#E0E7F4");
                dgv.AlternatingRowsDefaultCellStyle.BackColor = ColorTranslator.FromHtml("#F5F5F5");
                dgv.DefaultCellStyle.SelectionBackColor = ColorTranslator.FromHtml("#77AFD6");
            }
        }
    }
}
