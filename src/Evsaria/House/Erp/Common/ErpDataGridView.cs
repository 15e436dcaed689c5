using System.Collections.Generic;
using System.Windows.Forms;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 统一样式的列表控件
    /// </summary>
    public class ErpDataGridView : DataGridView
    {
        public ErpDataGridView()
        {
            ErpWinFormStyle.ErpDataGridView.InitDataGridView(this);
        }

        /// <summary>
        /// 数据绑定完成后调用:不默认选中第一行
        /// </summary>
        public void InitEnd()
        {
            this.ClearSelection();
        }

        /// <summary>
        /// 选中的各行的Tag(按行的顺序)
        /// </summary>
        public List<T> GetSelectedRowsTag<T>()
        {
            List<T> list = new List<T>();
            foreach (DataGridViewRow row in this.Rows)
            {
                if (row.Selected && row.Tag is T)
                {
                    list.Add((T)row.Tag);
                }
            }
            return list;
        }
    }
}
