using System;
using System.Windows.Forms;
using Evsaria.House.Erp;

namespace PridaRel.Client.Common
{
    /// <summary>
    /// 界面的异步调用:交给当前门店页面执行(遮罩、后台线程、回到界面线程)
    /// </summary>
    public static class UIRemote
    {
        public static void AsynCall(Form form, object senderObj, Control shadeBody, HouseClient.Action callServerAction, HouseClient.Action successAction, Action<Exception> errorAction, HouseClient.Action overAction)
        {
            CompanyClientGlobal.Root.AsynCall(senderObj, shadeBody, callServerAction, successAction, errorAction, overAction);
        }
    }
}
