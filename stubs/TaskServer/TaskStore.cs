// Part of the task-server stand-in: what the server knows. List tasks come from the settings file;
// submitted lists become detail tasks, submitted details become pool listings (with seed listings
// from the settings file). Everything is kept in memory while the server runs.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using HouseClient;
using HouseClient.WebInfoExtracter;
using Partner.Obletix.Task.Common;

namespace TaskServer
{
    public class TaskStore
    {
        private readonly object _sync = new object();
        private readonly List<TaskGlobalListV3Args> _listTasks = new List<TaskGlobalListV3Args>();
        private readonly Dictionary<string, string> _listVersions = new Dictionary<string, string>();
        private readonly List<InfoTask> _infoTasks = new List<InfoTask>();
        private readonly List<Listing> _listings = new List<Listing>();
        private readonly Dictionary<string, string> _websiteNames = new Dictionary<string, string>();
        private int _lastTaskId;
        private int _lastHouseId;

        /// <summary>
        /// A detail task: a listing page found on a list page, waiting to be read by a client.
        /// </summary>
        private class InfoTask
        {
            public InfopageTaskDetails Details;
            public TaskStateTypeEnum State;
            public DateTime ClaimTime;
            public int FailCount;
        }

        /// <summary>
        /// A listing of the pool: the submitted detail and the region it was found for.
        /// </summary>
        public class Listing
        {
            public int HouseId;
            public RemindHouseInfo Info;
            public PerRegion Region;
        }

        public TaskStore(XmlElement settings)
        {
            foreach (XmlElement item in settings.SelectNodes("Website"))
            {
                _websiteNames[item.GetAttribute("Key")] = item.GetAttribute("Name");
            }
            foreach (XmlElement item in settings.SelectNodes("ListTask"))
            {
                TaskGlobalListV3Args task = new TaskGlobalListV3Args();
                task.TaskPrototypeId = item.GetAttribute("Id");
                task.WebsiteKey = item.GetAttribute("WebsiteKey");
                task.Region = Region(item);
                task.SubType = (HouseDataSubType)Enum.Parse(typeof(HouseDataSubType), item.GetAttribute("SubType"));
                task.SpiderType = (SpiderType)Enum.Parse(typeof(SpiderType), item.GetAttribute("SpiderType"));
                task.WymcUrl = item.GetAttribute("WymcUrl");
                _listTasks.Add(task);
            }
            foreach (XmlElement item in settings.SelectNodes("House"))
            {
                RemindHouseInfo info = new RemindHouseInfo(null);
                info.HouseInfo = new RemindHouseDetail();
                foreach (XmlAttribute attr in item.Attributes)
                {
                    if (!Set(info, attr.Name, attr.Value))
                    {
                        Set(info.HouseInfo, attr.Name, attr.Value);
                    }
                }
                AddListing(info, Region(item));
            }
        }

        public string WebsiteName(string websiteKey)
        {
            string name;
            return _websiteNames.TryGetValue(websiteKey ?? string.Empty, out name) ? name : websiteKey;
        }

        /// <summary>
        /// The pool listings, newest first.
        /// </summary>
        public List<Listing> Listings()
        {
            lock (_sync)
            {
                List<Listing> list = new List<Listing>(_listings);
                list.Sort((a, b) => b.HouseId.CompareTo(a.HouseId));
                return list;
            }
        }

        /// <summary>
        /// The list tasks of the claimer's city (tasks naming no city go to everyone), each with a new
        /// task id and the list version last reported for it.
        /// </summary>
        public TaskGlobalClaimListV3Result ClaimListTasks(TaskGlobalClaimListV3Args args)
        {
            TaskGlobalClaimListV3Result result = new TaskGlobalClaimListV3Result();
            string city = args.ClientInfo != null && args.ClientInfo.Region != null && args.ClientInfo.Region.City != null ? args.ClientInfo.Region.City.Text : null;
            lock (_sync)
            {
                foreach (TaskGlobalListV3Args prototype in _listTasks)
                {
                    if (!string.IsNullOrEmpty(prototype.Region.City.Text) && prototype.Region.City.Text != city)
                    {
                        continue;
                    }
                    TaskGlobalListV3Args task = new TaskGlobalListV3Args();
                    task.TaskPrototypeId = prototype.TaskPrototypeId;
                    task.WebsiteKey = prototype.WebsiteKey;
                    task.Region = prototype.Region;
                    task.SubType = prototype.SubType;
                    task.SpiderType = prototype.SpiderType;
                    task.WymcUrl = prototype.WymcUrl;
                    _listVersions.TryGetValue(prototype.TaskPrototypeId, out task.ListVersion);
                    result.TaskList.Add(task);
                }
            }
            return result;
        }

        /// <summary>
        /// Keeps the list version each task reported, so an unchanged list is not sent again.
        /// </summary>
        public TaskGlobalSubmitListResultV3Result SubmitListTaskResults(TaskGlobalSubmitListResultV3Args args)
        {
            lock (_sync)
            {
                foreach (TaskGlobalSubmitListResultV3 item in args.ExecResultList ?? new List<TaskGlobalSubmitListResultV3>())
                {
                    Console.WriteLine("list task {0}: {1} {2} {3}", item.TaskPrototypeId, item.IsSuccess ? "ok" : "failed", item.ListCount, item.Error);
                    if (item.IsSuccess && item.TaskPrototypeId != null)
                    {
                        _listVersions[item.TaskPrototypeId] = item.ListVersion;
                    }
                }
            }
            return new TaskGlobalSubmitListResultV3Result() { Code = (int)ObletixProtocolCodeEnum.OK };
        }

        /// <summary>
        /// Each listing page not yet known becomes a detail task.
        /// </summary>
        public TaskPoolSubmitListResult SubmitList(TaskPoolSubmitListArgs args)
        {
            lock (_sync)
            {
                foreach (RemindHouseInfo info in args.DataList ?? new List<RemindHouseInfo>())
                {
                    if (string.IsNullOrEmpty(info.PageURL) || _infoTasks.Exists(t => t.Details.PageUrl == info.PageURL))
                    {
                        continue;
                    }
                    InfopageTaskDetails details = new InfopageTaskDetails();
                    details.TaskId = ++_lastTaskId;
                    details.WebsiteKey = args.WebsiteKey;
                    details.CityText = args.Region != null && args.Region.City != null ? args.Region.City.Text : info.City;
                    details.SubType = args.SubType;
                    details.SpiderType = args.SpiderType;
                    details.PageUrl = info.PageURL;
                    details.Title = info.Title;
                    details.PublishTime = info.PublishTime;
                    details.Region = args.Region;
                    _infoTasks.Add(new InfoTask() { Details = details, State = TaskStateTypeEnum.Wait });
                }
            }
            return new TaskPoolSubmitListResult() { Code = (int)ObletixProtocolCodeEnum.OK };
        }

        /// <summary>
        /// The oldest waiting detail task (or the one asked for); a task claimed longer ago than the
        /// claim timeout waits again. No task: the result carries no details.
        /// </summary>
        public TaskPoolClaimInfoResult ClaimInfo(TaskPoolClaimInfoArgs args)
        {
            TaskPoolClaimInfoResult result = new TaskPoolClaimInfoResult();
            TaskPoolClaimInfoRequire require = args.Require ?? new TaskPoolClaimInfoRequire();
            if (require.IsRequire && require.RequireProxyIP)
            {
                return result;
            }
            lock (_sync)
            {
                foreach (InfoTask task in _infoTasks)
                {
                    if (task.State == TaskStateTypeEnum.Claim && task.ClaimTime.AddMinutes(ObletixCommonConfig.ClaimTaskTimeoutMinute) < DateTime.Now)
                    {
                        task.State = TaskStateTypeEnum.Wait;
                    }
                    if (task.State != TaskStateTypeEnum.Wait
                        || (require.IsRequire && require.RequireTaskId != 0 && require.RequireTaskId != task.Details.TaskId)
                        || (require.IsRequire && !string.IsNullOrEmpty(require.RequireWebsiteKey) && require.RequireWebsiteKey != task.Details.WebsiteKey))
                    {
                        continue;
                    }
                    task.State = TaskStateTypeEnum.Claim;
                    task.ClaimTime = DateTime.Now;
                    result.InfoPageTaskDetails = task.Details;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// A read detail joins the pool; an error sends the task back to wait, until it failed too often.
        /// </summary>
        public TaskPoolSubmitInfoResult SubmitInfo(TaskPoolSubmitInfoArgs args)
        {
            lock (_sync)
            {
                InfoTask task = _infoTasks.Find(t => t.Details.TaskId == args.TaskId);
                if (task == null)
                {
                    return new TaskPoolSubmitInfoResult() { NextJumbIntervalInSeconds = ObletixCommonConfig.NextJumbIntervalInSeconds_Error };
                }
                if (args.DataInfo == null || !string.IsNullOrEmpty(args.Error))
                {
                    Console.WriteLine("detail task {0} failed: {1}", args.TaskId, args.Error);
                    task.FailCount++;
                    task.State = task.FailCount >= ObletixCommonConfig.TaskState_MaxFailCount ? TaskStateTypeEnum.Stop : TaskStateTypeEnum.Wait;
                    return new TaskPoolSubmitInfoResult() { NextJumbIntervalInSeconds = ObletixCommonConfig.NextJumbIntervalInSeconds_Error };
                }
                task.State = TaskStateTypeEnum.Over;
                RemindHouseInfo info = args.DataInfo;
                if (string.IsNullOrEmpty(info.PageURL))
                {
                    info.PageURL = task.Details.PageUrl;
                }
                if (string.IsNullOrEmpty(info.WebsiteKey))
                {
                    info.WebsiteKey = task.Details.WebsiteKey;
                }
                if (string.IsNullOrEmpty(info.City))
                {
                    info.City = task.Details.CityText;
                }
                if (info.PublishTime == DateTime.MinValue)
                {
                    info.PublishTime = task.Details.PublishTime == DateTime.MinValue ? DateTime.Now : task.Details.PublishTime;
                }
                info.SpiderType = task.Details.SpiderType;
                info.SubType = task.Details.SubType;
                AddListing(info, task.Details.Region);
            }
            return new TaskPoolSubmitInfoResult() { NextJumbIntervalInSeconds = ObletixCommonConfig.NextJumbIntervalInSeconds };
        }

        /// <summary>
        /// The newest listing id of each kind (rent, sell, wanted rent, wanted buy).
        /// </summary>
        public NewHouseResult NewHouse(NewHouseArgs args)
        {
            NewestIdBySpiderType newest = new NewestIdBySpiderType();
            lock (_sync)
            {
                foreach (Listing item in _listings)
                {
                    switch (item.Info.SpiderType)
                    {
                        case SpiderType.Rent:
                            newest.RentNewestId = Math.Max(newest.RentNewestId, item.HouseId);
                            break;
                        case SpiderType.Sell:
                            newest.SellNewestId = Math.Max(newest.SellNewestId, item.HouseId);
                            break;
                        case SpiderType.WantedRent:
                            newest.ToHireNewestId = Math.Max(newest.ToHireNewestId, item.HouseId);
                            break;
                        case SpiderType.WantedBuy:
                            newest.ToBuyNewestId = Math.Max(newest.ToBuyNewestId, item.HouseId);
                            break;
                    }
                }
            }
            return new NewHouseResult() { SpiderTypeNewestHouse = newest };
        }

        /// <summary>
        /// Removes an expired listing from the pool; 1 when it was there.
        /// </summary>
        public int Delete(ObletixDeleteArgs args)
        {
            lock (_sync)
            {
                return _listings.RemoveAll(l => l.HouseId == args.HouseId);
            }
        }

        private void AddListing(RemindHouseInfo info, PerRegion region)
        {
            if (info.HouseInfo == null)
            {
                info.HouseInfo = new RemindHouseDetail();
            }
            _listings.RemoveAll(l => l.Info.PageURL == info.PageURL);
            region = region ?? new PerRegion();
            if (region.Province == null)
            {
                region.Province = new PerProvince();
            }
            _listings.Add(new Listing() { HouseId = ++_lastHouseId, Info = info, Region = region });
        }

        private static PerRegion Region(XmlElement item)
        {
            PerRegion region = new PerRegion();
            region.Province = new PerProvince() { Key = item.GetAttribute("ProvinceKey"), Text = item.GetAttribute("Province") };
            region.City = new PerCity() { Key = item.GetAttribute("CityKey"), Text = item.GetAttribute("City") };
            region.Wymc = new PerWymc() { Key = string.Empty, Text = item.GetAttribute("Wymc") };
            return region;
        }

        /// <summary>
        /// Sets the public field of that name (a string, an enum or a time) from the settings text.
        /// </summary>
        private static bool Set(object target, string name, string value)
        {
            FieldInfo field = target.GetType().GetField(name);
            if (field == null)
            {
                return false;
            }
            if (field.FieldType.IsEnum)
            {
                field.SetValue(target, Enum.Parse(field.FieldType, value));
            }
            else if (field.FieldType == typeof(DateTime))
            {
                field.SetValue(target, DateTime.Parse(value));
            }
            else
            {
                field.SetValue(target, value);
            }
            return true;
        }
    }
}
