/*
 * Sorts a ListView by the clicked column, comparing each column either as text or as integers. The
 * public constructor registers the instance as the list's item sorter and handles ColumnClick.
 * Clicking the current column flips the order, clicking another column starts ascending, and Sort
 * then calls Compare for pairs of items. Column types are held by index in colTypes, so only
 * columns with a registered type can become the sort column. Compare returns 0 for every pair
 * while the order is None, which is the initial state.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;

namespace HouseClient.WebInfoExtracter.UI
{
    // 此类是一个IComparer的实现类，以实现在列表中点击表头进行排序
    public class ListViewColumnSorter : IComparer
    {
        public enum ColumnType
        {
            String, Integer
        }

        /// <summary>
        /// Private, so every public instance is attached to a ListView. Case-insensitive text
        /// comparison is the default.
        /// </summary>
        private ListViewColumnSorter()
        {
            colTypes = new List<ColumnType>();
            isStringCompareIgnoreCase = true;
        }

        public ListViewColumnSorter(ListView lvi, params ColumnType[] types) : this()
        {
            if (types != null)
            {
                for (int i = 0; i < types.Length; i++)
                {
                    colTypes.Add(types[i]);
                }
            }

            // Setting ListViewItemSorter makes the list's Sort calls go through Compare.
            lvi.ListViewItemSorter = this;
            lvi.ColumnClick += new ColumnClickEventHandler(lvi_ColumnClick);
        }

        void lvi_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListView lvi = sender as ListView;
            SetSortColIndex(e.Column, true);
            lvi.Sort();
        }

        /// <summary>
        /// Ascending and Descending swap, and None becomes Ascending. From the initial state
        /// (column 0, None), the first click on column 0 therefore sorts ascending.
        /// </summary>
        private void NormallyChangeOrderOfSort()
        {
            switch (this.sortOrder)
            {
                case SortOrder.Ascending:
                    this.sortOrder = SortOrder.Descending;
                    break;
                case SortOrder.Descending:
                    this.sortOrder = SortOrder.Ascending;
                    break;
                default:
                    this.sortOrder = SortOrder.Ascending;
                    break;
            }
        }

        /// <summary>
        /// 设定某个列的排序方式
        /// </summary>
        /// <param name="colIndex"></param>
        /// <param name="type"></param>
        public void SetColType(int colIndex, ColumnType type)
        {
            // Only indices already added can be changed. AddColType extends the list.
            if (colIndex < colTypes.Count && colIndex >= 0)
                colTypes[colIndex] = type;
            else
                throw new ArgumentException("Invalid column : " + colIndex);
        }

        /// <summary>
        /// 添加一个列排序方式
        /// </summary>
        /// <param name="colType"></param>
        public void AddColType(ColumnType colType)
        {
            colTypes.Add(colType);
        }

        /// <summary>
        /// 除去一个列的排序方式
        /// </summary>
        /// <param name="colIndex"></param>
        public void RemoveColType(int colIndex)
        {
            colTypes.RemoveAt(colIndex);
        }

        /// <summary>
        /// 清除排序状态
        /// </summary>
        public void ClearOrder()
        {
            // Returns to the initial state, in which Compare treats all items as equal.
            sortOrder = SortOrder.None;
            columnToSort = 0;
        }

        /// <summary>
        /// 设置排序列
        /// </summary>
        /// <param name="colIndex"></param>
        /// <param name="simulateClickToChangeSortOrder">是否模拟此次点击改变下一次的排序类型</param>
        public void SetSortColIndex(int colIndex, bool simulateClickToChangeSortOrder)
        {
            // Out-of-range indices are ignored, leaving both column and order unchanged. Without a
            // simulated click only the column changes and the current order is kept.
            if (colIndex >= 0 && colIndex < colTypes.Count)
            {
                if (simulateClickToChangeSortOrder)
                {
                    if (colIndex == this.columnToSort)
                        NormallyChangeOrderOfSort();
                    else
                        this.sortOrder = SortOrder.Ascending;
                }
                this.columnToSort = colIndex;
            }
        }

        /// <summary>
        /// 比较方式{<c>true</c>:大小写不敏感；<c>false</c>:大小写敏感}
        /// 此参数为比较所有字继串的方式
        /// </summary>
        public bool IsStringCompareIgnoreCase
        {
            get { return this.isStringCompareIgnoreCase; }
            set { this.isStringCompareIgnoreCase = value; }
        }

        /// <summary>
        /// 排列方式
        /// </summary>
        /// <return><code>SortOrder.Descending</code>(降序)；
        /// <code>SortOrder.Ascending</code>(升序)</return>
        public SortOrder SortOrder
        {
            get { return this.sortOrder; }
            set { this.sortOrder = value; }
        }

        #region IComparer 成员

        public int Compare(object x, object y)
        {
            if (this.sortOrder == SortOrder.None)
                return 0;
            int ret = DoComparer((ListViewItem)x, (ListViewItem)y);
            if (this.sortOrder == SortOrder.Ascending)
                return ret;
            else
                return -ret;
        }
        #endregion

        private int columnToSort;
        private List<ColumnType> colTypes;
        private SortOrder sortOrder;
        private bool isStringCompareIgnoreCase;

        private delegate int ListViewComparerHanlder<T1, T2, T3>(T1 p1, T2 p2, T3 p3);

        /// <summary>
        /// Shared by all instances and filled by the static constructor, mapping each ColumnType to
        /// its comparer.
        /// </summary>
        private static Dictionary<ColumnType, ListViewComparerHanlder<string, string, bool>> compareDelegates
            = new Dictionary<ColumnType, ListViewComparerHanlder<string, string, bool>>();

        static ListViewColumnSorter()
        {
            compareDelegates[ColumnType.Integer] = IntegerCompare;
            compareDelegates[ColumnType.String] = StringCompare;
        }

        private int DoComparer(ListViewItem listviewX, ListViewItem listviewY)
        {
            string textX = null;
            string textY = null;

            // An item with fewer subitems than the sort column gets null text, which both
            // comparers place before any non-empty value.
            if (columnToSort < listviewX.SubItems.Count)
                textX = listviewX.SubItems[columnToSort].Text;

            if (columnToSort < listviewY.SubItems.Count)
                textY = listviewY.SubItems[columnToSort].Text;

            // columnToSort must still have an entry in colTypes. Removing column types after
            // choosing the column breaks this lookup.
            ColumnType colType = colTypes[columnToSort];

            ListViewComparerHanlder<string, string, bool> handler = compareDelegates[colType];

            return handler(textX, textY, isStringCompareIgnoreCase);
        }

        private static int StringCompare(string x, string y, bool ignoreCase)
        {
            return string.Compare(x, y, ignoreCase);
        }

        /// <summary>
        /// Empty or null sorts first, then numbers in numeric order, then non-numeric text compared
        /// as strings, e.g. "", "9", "10", "abc". Values outside the int range, such as
        /// "99999999999", fail TryParse and sort as text after all numbers. The bool is used only
        /// for the final text comparison.
        /// </summary>
        private static int IntegerCompare(string x, string y, bool parameter)
        {
            if (string.IsNullOrEmpty(x))
            {
                if (string.IsNullOrEmpty(y))
                    return 0;
                else
                    return -1;
            }
            else if (string.IsNullOrEmpty(y))
                return 1;
            int xInt, yInt;
            bool xCan = int.TryParse(x, out xInt);
            bool yCan = int.TryParse(y, out yInt);

            if (xCan)
            {
                if (yCan)
                    return xInt.CompareTo(yInt);
                else
                    return -1;
            }
            else
            {
                if (yCan)
                    return 1;
                else
                    return string.Compare(x, y, parameter);
            }
        }
    }
}
