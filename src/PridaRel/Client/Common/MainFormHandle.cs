/*
 * Holds static references through which code anywhere in the client reaches the main window: the
 * form itself, a label, and delegates for tips, tab pages and house lists. Each reference field
 * starts null, so calling a handler before it has been assigned throws NullReferenceException.
 * EnabledProxy is a shared flag that starts false.
 */
using System;
using System.Windows.Forms;
using ErpEntity = PridaRel.Entity;
using ErpRemoting = PridaRel.Client.Remoting;
using HouseClient;
namespace PridaRel.Client.Common
{
    public class MainFormHandle
    {
        public static Form MainForm = null;

        public static Label Label1;

        /// <summary>
        /// 显示提示[跨线程操作]
        /// </summary>
        public static Action<string> ShowTipHandler;

        /// <summary>
        /// 增加TabPage
        /// 通过Control设置默认值,Form的Append属性
        /// </summary>
        public static AddTabPageDelegate AddTabPageHandler;

        /// <summary>
        /// 替换标签[关闭之前的标签]
        /// </summary>
        public static ReplaceTabPageDelegate ReplaceTabPageHandler;

        public static HouseClient.Action<Form, object> CloseTabPageHandler;

        /// <summary>
        /// 选一个TabPage（增加的TabPage 应该自动被选择）
        /// </summary>
        public static Action<TabPage> SelectTabPageHandler;


        /// <summary>
        /// 尝试获取TabPage
        /// </summary>
        public static TryGetTabPageDelegate TryGetTabPageHandler;

        /// <summary>
        /// 新增一条房源数据到左侧列表
        /// </summary>
        public static Action<HouseData> AddHouseDataHandler;

        public static Action<HouseDataType> RefreshHouseListHandler;

        /// <summary>
        /// 启用代理
        /// </summary>
        public static bool EnabledProxy = false;
    }
}
