/*
 * Holds static hooks and references that let code without a handle to the main window add,
 * replace, close, select or look up tab pages, show tips and pass on house data. All of them start
 * null, and EnabledProxy starts false; calling a hook before it has been assigned throws
 * NullReferenceException.
 */
#region

using System;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using HouseClient;
using System.Management;

#endregion

namespace Evsaria.House.Erp.Common
{
    public class ErpMainFormShell
    {
        public static Label Label1;
        public static Action<string> ShowTipHandler;
        public static AddTabPageDelegate AddTabPageHandler;
        public static ReplaceTabPageDelegate ReplaceTabPageHandler;
        public static HouseClient.Action<Form, object> CloseTabPageHandler;
        public static Action<TabPage> SelectTabPageHandler;
        public static TryGetTabPageDelegate TryGetTabPageHandler;
        public static Action<HouseData> AddHouseDataHandler;
        public static Action<HouseDataType> RefreshHouseListHandler;

        public static Form MainForm = null;
        public static bool EnabledProxy = false;

        public ErpMainFormShell()
        {
        }
    }
}
