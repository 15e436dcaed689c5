/*
 * Holds the listings gathered for import in two lists, one for rent and one for sell, plus a
 * selected list that is walked one item at a time by a cursor. Add sorts each item into a list by
 * its type, and GetViewDataList reads or filters one of the two lists for display. The selection
 * is consumed by calling TryImportNext and then reading CurrImportItem. The cursor starts at -1,
 * so TryImportNext must succeed once before the first item is available. ImportOverCount and
 * IsOver report progress against the size of the selected list.
 */
using System;
using System.Collections.Generic;
using HouseCommon;

namespace HouseClient.Collect.Import
{
    public class ImportData
    {
        /// <summary>
        /// The lock is static, so one lock is shared by every instance.
        /// </summary>
        private static object _Lock = new object();

        private int currImportIndex;

        public ImportDataItem CurrImportItem
        {
            get
            {
                lock (_Lock)
                {
                    // Covers the starting cursor of -1 and a selected list that shrank or was
                    // replaced after the cursor moved; both cases return null.
                    if (currImportIndex >= 0 && SelectList.Count > currImportIndex)
                    {
                        return SelectList[currImportIndex];
                    }
                }

                return null;
            }
        }

        public bool IsOver
        {
            get
            {
                bool isOver = false;
                // Example with 3 selected items: at cursor -1, 0 >= 3 is false, so not over; at
                // cursor 2, 3 >= 3, so over. An empty selection is over at once.
                if (currImportIndex + 1 >= SelectList.Count)
                {
                    isOver = true;
                }

                return isOver;
            }
        }

        public int ImportOverCount
        {
            get
            {
                return currImportIndex + 1;
            }
        }

        public int ImportAllCount
        {
            get
            {
                return SelectList.Count;
            }
        }

        public List<ImportDataItem> RentList;

        public List<ImportDataItem> SellList;

        public List<ImportDataItem> SelectList;

        public ImportData()
        {
            currImportIndex = -1;

            RentList = new List<ImportDataItem>();
            SellList = new List<ImportDataItem>();
            SelectList = new List<ImportDataItem>();
        }

        public void Add(ImportDataItem item)
        {
            lock (_Lock)
            {
                // Items of any other type are dropped without notice.
                if (item.ViewData.Type == HouseDataType.Rent)
                {
                    RentList.Add(item);
                }
                else if (item.ViewData.Type == HouseDataType.Sell)
                {
                    SellList.Add(item);
                }
            }
        }

        //获取下一条导入数据
        public bool TryImportNext()
        {
            if (IsOver)
            {
                return false;
            }

            currImportIndex++;

            return true;
        }

        public List<ImportDataItem> GetViewDataList(HouseDataType type, string keyword)
        {
            List<ImportDataItem> resultList = new List<ImportDataItem>();

            List<ImportDataItem> list = type == HouseDataType.Rent ? RentList : SellList;

            if (string.IsNullOrEmpty(keyword))
            {
                // Without a keyword the stored list itself is returned, not a copy, so later calls
                // to Add show up in it.
                resultList = list;
            }
            else
            {
                if (list != null)
                {
                    lock (_Lock)
                    {
                        foreach (ImportDataItem item in list)
                        {
                            // Ordinal, case-sensitive substring match on the summary text.
                            if (item.ViewData.SimpleInfo.Contains(keyword))
                            {
                                resultList.Add(item);
                            }
                        }
                    }
                }
            }

            return resultList;
        }
    }
}
