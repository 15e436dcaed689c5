using System;

namespace PridaRel.Client.Common
{
    /// <summary>
    /// 调用应用的规范
    /// </summary>
    /// <param name="args"></param>
    /// <returns></returns>
    public delegate CallAppOutputArgs CallAppDelegate(CallAppInputArgs args = null);
    /// <summary>
    /// 异步调用应用的规范
    /// </summary>
    /// <param name="args"></param>
    /// <param name="callBack"></param>
    public delegate void CallAppAsyncDelegate(CallAppInputArgs args = null, Action<CallAppOutputArgs> callBack = null);
}
