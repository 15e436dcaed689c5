/*
 * Runs one detail-page task: it picks a task-pool host, claims one detail task from it, crawls
 * that page, and submits the result or error to the same host. Work calls ClaimTask, then
 * ExecTask, and runs SubmitTask after ExecTask even if ExecTask throws, so crawl errors still
 * reach the pool. If no host is found or the claim carries no details, the later steps do nothing.
 * The spider's HttpClient is set up through SetHttpClient, which reads both the claim arguments
 * and the claim result.
 */
using System;
using System.Linq;
using Partner.Common;
using HouseClient;
using HouseClient.WebInfoExtracter;

namespace Partner.Obletix.Task.Common
{
    /// <summary>
    /// 任务执行器
    /// </summary>
    public class TaskPoolWorker
    {
        private TaskPoolClaimInfoArgs _claimTaskArgs = null;
        private TaskPoolClaimInfoResult _claimTaskResult = null;
        private TaskPoolSubmitInfoArgs _submitTaskArgs = null;
        private TaskPoolSubmitInfoResult _submitTaskResult = null;

        /// <summary>
        /// Set by ClaimTask and read again by SubmitTask, so the result goes back to the host the
        /// task came from.
        /// </summary>
        private ObletixHost _obletixHost = null;

        /// <summary>
        /// 任务执行器
        /// </summary>
        /// <param name="claimTaskArgs">领取任务参数</param>
        public TaskPoolWorker(TaskPoolClaimInfoArgs claimTaskArgs)
        {
            this._claimTaskArgs = claimTaskArgs;
        }

        /// <summary>
        /// 工作
        /// </summary>
        public void Work()
        {
            ClaimTask();

            try
            {
                ExecTask();
            }
            finally
            {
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
                // When no host is found, no request is made and _claimTaskResult stays null.
                if (TryGetPerHost(out _obletixHost))
                {
                    var url = string.Format("{0}handler/servicehandler.ashx?c={1}&o={2}&v={3}", _obletixHost.ServerHost, HouseClientHelper.Credential.Encode(), "claiminfo", HouseClient.UpdaterV2.SystemSettingManager.Setting.ClientVersion);

                    PSVManager.___Log(string.Format("claim info task from url:{0}", url.Split('?')[0]));
                    _claimTaskResult = ProtobufHttpHelper.Post<TaskPoolClaimInfoArgs, TaskPoolClaimInfoResult>(url, this._claimTaskArgs);
                    if (_claimTaskResult == null)
                    {
                        PSVManager.___Log("clain info task result is null");
                    }
                    else
                    {
                        if(_claimTaskResult.InfoPageTaskDetails==null)
                        {
                            PSVManager.___Log("clain info task result.InfoPageTaskDetails is null");
                        }
                        else
                        {
                            PSVManager.___Log(string.Format("clain info task result:{0}", _claimTaskResult.InfoPageTaskDetails.PageUrl));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                fe = e;
                throw fe;
            }
        }

        /// <summary>
        /// 抓取执行任务
        /// </summary>
        private void ExecTask()
        {
            // A null result or missing details ends the run here, leaving _submitTaskArgs null so
            // SubmitTask also skips.
            if (_claimTaskResult == null || _claimTaskResult.InfoPageTaskDetails == null) return;

            // Created before the crawl so a failure can still be submitted with the task id and
            // error.
            this._submitTaskArgs = new TaskPoolSubmitInfoArgs();
            _submitTaskArgs.TaskId = this._claimTaskResult.InfoPageTaskDetails.TaskId;

            Exception fe = null;
            try
            {
                var spider = ObletixSVSpiderFactory.Create(_claimTaskResult.InfoPageTaskDetails);
                // Subscribes before crawling so the spider's HttpClient can get the proxy before
                // any request.
                spider.SetHttpClientHandler += new Action<HttpClient>(SetHttpClient);

                _submitTaskArgs.DataInfo = spider.PerSV_GetHouseInfo(
                    _claimTaskResult.InfoPageTaskDetails.PageUrl,
                    _claimTaskResult.InfoPageTaskDetails.Title,
                    _claimTaskResult.InfoPageTaskDetails.PublishTime,
                    _claimTaskResult.InfoPageTaskDetails.WebsiteKey,
                    _claimTaskResult.InfoPageTaskDetails.CityText,
                    _claimTaskResult.InfoPageTaskDetails.SubType,
                    _claimTaskResult.InfoPageTaskDetails.SpiderType);
            }
            catch (Exception e)
            {
                // When HitEveryTenTimes(1) returns true, the full exception text with stack trace
                // is kept; otherwise only the message, so most submits carry the short form.
                if (Weights.HitEveryTenTimes(1))
                {
                    this._submitTaskArgs.Error = e.ToString();
                }
                else
                {
                    this._submitTaskArgs.Error = e.Message;
                }
                
                fe = e;
                throw fe;
            }
        }

        /// <summary>
        /// 提交任务结果
        /// </summary>
        private void SubmitTask()
        {
            // Null only when ExecTask returned early; after a crawl failure it holds the error.
            if (this._submitTaskArgs == null) return;

            Exception fe = null;
            try
            {
                var url = string.Format("{0}handler/servicehandler.ashx?c={1}&o={2}", _obletixHost.ServerHost, HouseClientHelper.Credential.Encode(), "submitinfo");

                PSVManager.___Log(string.Format("submit info task to url:{0}", url.Split('?')[0]));
                _submitTaskResult = ProtobufHttpHelper.Post<TaskPoolSubmitInfoArgs, TaskPoolSubmitInfoResult>(url, this._submitTaskArgs);


            }
            catch (Exception e)
            {
                fe = e;
                throw fe;
            }

        }

        private void SetHttpClient(HttpClient httpClient)
        {
            // Only applies a proxy when the claim both had a requirement and asked for a proxy IP;
            // the address and port come from the claim result.
            if (_claimTaskArgs.Require.IsRequire && _claimTaskArgs.Require.RequireProxyIP)
            {
                System.Net.WebProxy httpproxy = new System.Net.WebProxy(this._claimTaskResult.ProxyIP, this._claimTaskResult.ProxyIPPort);
                httpClient.Proxy = httpproxy;
            }
        }

        /// <summary>
        /// 获取版域配置
        /// </summary>
        private bool TryGetPerHost(out ObletixHost obletixHost)
        {
            obletixHost = null;

            if(PSVManager.TaskPoolInfoStatisticsList!=null)
            {
                foreach (var kv in PSVManager.TaskPoolInfoStatisticsList)
                {
                    // Takes the first pool whose statistics show waiting tasks; the indexer needs
                    // a Wait entry in every CountDic.
                    if (kv.CountDic[TaskStateTypeEnum.Wait] > 0)
                    {
                        obletixHost = kv.TaskPoolHost;
                        break;
                    }
                }
            }

            if (obletixHost == null)
            {
                // 随机选取一个任务池，作为默认路由。
                var r = new Random();
                // Next's upper bound is exclusive, so i runs from 1 to the host count; with the
                // built-in single "*" host i is always 1. With no hosts i is 1, nothing matches,
                // and false is returned.
                var i = r.Next(1, ObletixRoutingClient.Routing.TaskPool.HostDic.Count + 1);
                var j = 0;
                // Walks the dictionary to the i-th entry since a Dictionary has no index access.
                foreach (var kv in ObletixRoutingClient.Routing.TaskPool.HostDic)
                {
                    j++;
                    if (j == i)
                    {
                        obletixHost = kv.Value;
                        break;
                    }
                }
            }

            return (obletixHost == null) ? false : true;
        }
        #endregion
    }
}
