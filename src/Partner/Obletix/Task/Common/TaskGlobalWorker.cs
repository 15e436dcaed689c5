/*
 * Runs one round of list tasks for the global task server: it claims a batch of list tasks, crawls
 * the first page of each, and reports each task's outcome. Work calls ClaimTask, then ExecTask,
 * and runs SubmitTask after ExecTask even when ExecTask throws; a failed claim throws before
 * either runs. ExecTask feeds the batch through ListTaskExtractor, one task per website per round,
 * and ExecTaskItem crawls each task and posts changed lists to a task-pool host. The private
 * fields carry state between these steps and the properties expose them read-only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Partner.Common;
using HouseClient.WebInfoExtracter;
using HouseClient;
using System.Threading;

namespace Partner.Obletix.Task.Common
{
    /// <summary>
    /// 任务执行器
    /// </summary>
    public class TaskGlobalWorker
    {
        /// <summary>
        /// The four properties are null until the matching step has run and stored a value.
        /// </summary>
        public TaskGlobalClaimListV3Args ClaimTaskArgs
        {
            get { return _claimTaskArgs; }
        }

        public TaskGlobalClaimListV3Result ClaimTaskResult
        {
            get { return _claimTaskResult; }
        }

        public TaskGlobalSubmitListResultV3Args SubmitTaskArgs
        {
            get { return _submitTaskArgs; }
        }

        public TaskGlobalSubmitListResultV3Result SubmitTaskResult
        {
            get { return _submitTaskResult; }
        }

        private TaskGlobalClaimListV3Args _claimTaskArgs = null;
        private TaskGlobalClaimListV3Result _claimTaskResult = null;
        private TaskGlobalSubmitListResultV3Args _submitTaskArgs = null;
        private TaskGlobalSubmitListResultV3Result _submitTaskResult = null;
        
        /// <summary>
        /// 任务执行器
        /// </summary>
        /// <param name="claimTaskArgs">领取任务参数</param>
        public TaskGlobalWorker(TaskGlobalClaimListV3Args claimTaskArgs)
        {
            this._claimTaskArgs = claimTaskArgs;
        }

        /// <summary>
        /// 工作
        /// </summary>
        public void Work()
        {
            // Outside the try, so a failed claim leaves Work without executing or submitting
            // anything.
            ClaimTask();

            try
            {
                ExecTask();
            }
            finally
            {
                // Submits whatever results were collected, including those from before an ExecTask
                // exception; if submit also throws, that exception replaces ExecTask's.
                SubmitTask();
            }
        }

        #region

        /// <summary>
        /// 领取任务
        /// </summary>
        private void ClaimTask()
        {
            Exception fe = null;
            try
            {
                var url = string.Format("{0}handler/servicehandler.ashx?c={1}&o={2}&v={3}",
                    ObletixRoutingClient.Routing.TaskGlobal.Host.ServerHost,
                     HouseClientHelper.CredentialV2.Encode(HouseClient.HouseGlobal.CurrentUser),
                    "claimlisttaskv3",
                    HouseClient.UpdaterV2.SystemSettingManager.Setting.ClientVersion);

                // Splitting at '?' logs only host and path, leaving out the query with the encoded
                // credential.
                PSVManager.___Log(string.Format("Claim list task from url:{0}", url.Split('?')[0]));
                _claimTaskResult = ProtobufHttpHelper.Post<TaskGlobalClaimListV3Args, TaskGlobalClaimListV3Result>(url, this._claimTaskArgs, 300);
            }
            catch (Exception e)
            {
                fe = e;
                throw fe;
            }
        }

        /// <summary>
        /// 执行任务
        /// </summary>
        private void ExecTask()
        {
            Exception fe = null;
            List<TaskGlobalListV3Args> listTaskItemList;
            try
            {
                // With no tasks, _submitTaskArgs stays null and SubmitTask does nothing.
                if (this._claimTaskResult == null || this._claimTaskResult.TaskList == null || this._claimTaskResult.TaskList.Count == 0) return;

                this._submitTaskArgs = new TaskGlobalSubmitListResultV3Args();
                _submitTaskArgs.ClientInfo = PSVManager.ClientInfo;
                this._submitTaskArgs.ExecResultList = new List<TaskGlobalSubmitListResultV3>();

                listTaskItemList = null;
                ListTaskExtractor extractor = new ListTaskExtractor(this._claimTaskResult.TaskList);
                // Each pass gets at most one task per website; the loop ends when every website's
                // list has been used up.
                while (extractor.TryExtractor(out listTaskItemList))
                {
                    foreach (var listTaskItem in listTaskItemList)
                    {
                        var taskResult = new TaskGlobalSubmitListResultV3();
                        taskResult.TaskId = listTaskItem.TaskId;
                        taskResult.TaskPrototypeId = listTaskItem.TaskPrototypeId;
                        taskResult.IsSuccess = false;

                        try
                        {
                            var taskSubmit = ExecTaskItem(listTaskItem);
                            // A non-null list counts as success even when empty; ListCount then
                            // reports 0.
                            taskResult.IsSuccess = !(taskSubmit.DataList == null);
                            taskResult.ListCount = (taskSubmit.DataList == null) ? 0 : taskSubmit.DataList.Count;
                            taskResult.ListVersion = taskSubmit.ListVersion;
                        }
                        catch (Exception te)
                        {
                            taskResult.IsSuccess = false;
                            taskResult.Error = te.Message;
                            PSVManager.___Log(string.Format("ExecTaskItem error:{0}", listTaskItem.TaskPrototypeId), te);
                        }
                        finally
                        {
                            _submitTaskArgs.ExecResultList.Add(taskResult);

                            // The sleep is in finally, so it follows failed tasks too; the setting
                            // is in seconds, multiplied to milliseconds.
                            Thread.Sleep(ObleTixGlobal.TaskGlobalWorker_exectaskitem_intervalSeconds * 1000);
                        }
                    }

                    // An extra pause between rounds, added after the per-item pauses.
                    Thread.Sleep(ObleTixGlobal.TaskGlobalWorker_exectask_intervalSeconds * 1000);
                }
            }
            catch (Exception e)
            {
                fe = e;
                throw fe;
            }
        }

        /// <summary>
        /// 具体的采集
        /// </summary>
        private TaskPoolSubmitListArgs ExecTaskItem(TaskGlobalListV3Args listTaskItem)
        {
            var submitResult = new TaskPoolSubmitListArgs();

            var dataListCount = 0;
            var submitUrl = string.Empty;
            try
            {
                // The task-pool host is chosen from the task's region through the routing table;
                // this list submit uses Credential, not the CredentialV2 used for the global
                // server.
                submitUrl = ObletixRoutingClient.Routing.TaskPool.GetObletixRouting(listTaskItem.Region).ServerHost;
                submitUrl = string.Format("{0}handler/servicehandler.ashx?c={1}&o={2}", submitUrl, HouseClientHelper.Credential.Encode(), "submitlist");


                var rootUrl = string.Empty;
                var startPageUrl = string.Empty;
                var nextPageUrl = string.Empty;

                // 如果外层启示页不为空，则直接使用。
                if (listTaskItem.Region.Wymc != null && !string.IsNullOrEmpty(listTaskItem.Region.Wymc.Text) && !string.IsNullOrEmpty(listTaskItem.WymcUrl))
                {
                    // A task that brings its own start URL uses it as both root and start page,
                    // skipping the prototype lookup.
                    rootUrl = listTaskItem.WymcUrl;
                    startPageUrl = listTaskItem.WymcUrl;
                }
                else
                {
                    // A null Region.Wymc on this branch is passed on as no wymc text, so the task
                    // is handled at city level.
                    TaskPrototypeHelper.TryGetRootUrlAndStartPageUrl(listTaskItem.WebsiteKey, listTaskItem.Region.City.Text, listTaskItem.Region.Wymc == null ? null : listTaskItem.Region.Wymc.Text, listTaskItem.SubType, listTaskItem.SpiderType, out rootUrl, out startPageUrl);
                }

                // Thrown inside ExecTaskItem so ExecTask's catch records it as this task's error
                // and moves to the next task.
                if (string.IsNullOrEmpty(startPageUrl))
                {
                    throw new Exception("PageUrl is null.");
                }

                var spider = ObletixSVSpiderFactory.Create(listTaskItem);

                submitResult.WebsiteKey = listTaskItem.WebsiteKey;
                submitResult.SubType = listTaskItem.SubType;
                submitResult.SpiderType = listTaskItem.SpiderType;
                submitResult.Region = listTaskItem.Region;
                submitResult.DataList = spider.PerSV_GetInfoList(startPageUrl, rootUrl, listTaskItem.WebsiteKey, listTaskItem.Region.City.Text, listTaskItem.SubType, listTaskItem.SpiderType, ref nextPageUrl);
                // The list version is computed from the crawled list and later compared with the
                // version the task arrived with.
                submitResult.ListVersion = TaskPoolSubmitListArgs.GetListVersion((submitResult.DataList));

                if (submitResult.DataList == null || submitResult.DataList.Count == 0)
                {
                    dataListCount = 0;
                }
                else
                {
                    dataListCount = submitResult.DataList.Count;

                    // An unchanged version posts nothing, so only lists that differ from the
                    // task's known version reach the task pool; an empty list is never posted.
                    if (FFHelper.EqualsString(listTaskItem.ListVersion, submitResult.ListVersion))
                    {
                    }
                    else
                    {
                        var submitTaskResult = ProtobufHttpHelper.Post<TaskPoolSubmitListArgs, TaskPoolSubmitListResult>(
                                          submitUrl,
                                          submitResult, 300);
                    }
                   
                }
               
            }
            finally
            {
                // Runs on success and failure; submitUrl is still empty if routing failed, and the
                // split keeps the credential query out of the log.
                PSVManager.___Log(string.Format("ExecTaskItem {0}__{1}__{2}__{3}__{4}__{5}__{6}", 
                     listTaskItem.WebsiteKey,
                    listTaskItem.Region.ToString(),
                    listTaskItem.SubType,
                    listTaskItem.SpiderType,
                    dataListCount,
                    listTaskItem.WymcUrl, 
                    (submitUrl ?? string.Empty).Split('?')[0]));

                
            }

            return submitResult;

        }

        /// <summary>
        /// 提交任务结果
        /// </summary>
        private void SubmitTask()
        {
            // Null when ExecTask returned before building results, so nothing is posted for an
            // empty claim.
            if (this._submitTaskArgs == null) return;

            Exception fe = null;
            try
            {
                // Posts to the same global host and with the same CredentialV2 scheme as the
                // claim.
                var url = string.Format("{0}handler/servicehandler.ashx?c={1}&o={2}", ObletixRoutingClient.Routing.TaskGlobal.Host.ServerHost, HouseClientHelper.CredentialV2.Encode(HouseClient.HouseGlobal.CurrentUser), "submitlisttaskresultv3");

                PSVManager.___Log(string.Format("submit list task to url:{0}", url.Split('?')[0]));
                _submitTaskResult = ProtobufHttpHelper.Post<TaskGlobalSubmitListResultV3Args, TaskGlobalSubmitListResultV3Result>(url, this._submitTaskArgs);
            }
            catch (Exception e)
            {
                fe = e;
                throw fe;
            }
        }
        #endregion
    }
}
