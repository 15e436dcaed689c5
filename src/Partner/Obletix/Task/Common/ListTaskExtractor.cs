/*
 * Hands out claimed list tasks in rounds, one task per website per round. The constructor groups
 * the tasks into per-website lists, each TryExtractor call removes one task from each website's
 * list, and websites whose lists become empty are then dropped. Repeated calls therefore spread
 * work across websites until every list is empty.
 */
using System.Collections.Generic;
using HouseClient.WebInfoExtracter;
using HouseClient;

namespace Partner.Obletix.Task.Common
{
    public class ListTaskExtractor
    {
        private List<TaskGlobalListV3Args> _listTaskArgs;
        private Dictionary<string, List<TaskGlobalListV3Args>> _webSiteMap;

        public ListTaskExtractor(List<TaskGlobalListV3Args> listTaskArgs)
        {
            _listTaskArgs = listTaskArgs;
            GroupByWebsite();
        }

        /// <summary>
        /// Keeps the claim order of tasks within each website; the grouped lists are new lists, so
        /// removals later do not touch the caller's list.
        /// </summary>
        private void GroupByWebsite()
        {
            Dictionary<string, List<TaskGlobalListV3Args>> webSiteDictionary = new Dictionary<string, List<TaskGlobalListV3Args>>();

            foreach (var listTaskArgs in _listTaskArgs)
            {
                if (!webSiteDictionary.ContainsKey(listTaskArgs.WebsiteKey))
                {
                    webSiteDictionary[listTaskArgs.WebsiteKey] = new List<TaskGlobalListV3Args>();
                }

                webSiteDictionary[listTaskArgs.WebsiteKey].Add(listTaskArgs);
            }

            _webSiteMap = webSiteDictionary;
        }

        /// <summary>
        /// Collects keys first and removes afterwards, because removing from a Dictionary while
        /// enumerating it throws.
        /// </summary>
        private void ClearWebsite()
        {
            List<string> removeWebSiteKeyList = new List<string>();
            foreach (var kv in _webSiteMap)
            {
                if (kv.Value.Count == 0)
                {
                    removeWebSiteKeyList.Add(kv.Key);
                }
            }

            foreach (var webSiteKey in removeWebSiteKeyList)
            {
                _webSiteMap.Remove(webSiteKey);
            }
        }

        /// <summary>
        /// 获取任务项并抽取出来
        /// </summary>
        private bool TryGetListTaskItemAndRemove(List<TaskGlobalListV3Args> list, out TaskGlobalListV3Args listTaskItem)
        {
            listTaskItem = null;

            // Prefers the first rent or sell task; if none exists, listTaskItem is left on the
            // last item, so that task is taken instead. Only an empty list returns false.
            foreach (var item in list)
            {
                listTaskItem = item;

                // 当前先测试，只抓取租售模式。
                if (item.SpiderType == HouseClient.WebInfoExtracter.SpiderType.RentSpider || item.SpiderType == HouseClient.WebInfoExtracter.SpiderType.SellSpider)
                {
                    listTaskItem = item;
                    break;
                }
            }

            if (listTaskItem != null)
            {
                list.Remove(listTaskItem);
            }

            return (listTaskItem == null) ? false : true;
        }

        public bool TryExtractor(out List<TaskGlobalListV3Args> list)
        {
            list = new List<TaskGlobalListV3Args>();

            if (_webSiteMap.Count > 0)
            {
                TaskGlobalListV3Args _listTaskItem;

                // Example: websites A with 2 tasks and B with 1 give {A1, B1} on the first call,
                // {A2} on the second and false on the third.
                foreach (var webSiteKV in _webSiteMap)
                {
                    _listTaskItem = null;

                    if (TryGetListTaskItemAndRemove(webSiteKV.Value, out _listTaskItem))
                    {
                        list.Add(_listTaskItem);
                    }
                }
                // Runs after the loop, not inside it, since the map cannot be changed while being
                // enumerated.
                ClearWebsite();
            }



            return list.Count > 0;
        }
    }
}
