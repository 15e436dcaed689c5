/*
 * Loads client code by reflection and sets up handlers: Init runs each handler's static Init,
 * CreateInstance loads an assembly from a file path and builds a named type from it, and GetMethod
 * binds a named public method of that object to a delegate type T. The two argument classes carry
 * data to and from the called code.
 */
using System;
using System.Reflection;
using Partner.Common;

namespace PridaRel.Client.Common
{
    /// <summary>
    /// 
    /// 调用入参
    /// </summary>
    public class CallAppInputArgs : HashtableConvert
    { 
    }
    /// <summary>
    /// 
    /// 调用出参
    /// </summary>
    public class CallAppOutputArgs : HashtableConvert
    { 
        /// <summary>
        /// 要传进来的Form
        /// </summary>
        public System.Windows.Forms.Form Form;
        /// <summary>
        /// 要传过来主控件
        /// </summary>
        public System.Windows.Forms.Control MainControl;
        /// <summary>
        /// 是否更新
        /// </summary>
        public bool IsUpdate;
    }

    /// <summary>
    /// 客户端调用类的工厂方法（考虑快捷直接的调用方法）
    /// </summary>
    public class HandlerFactory
    {
        /// <summary>
        /// 注册程序集
        /// </summary>
        public static void Init()
        {
            // Runs all sixteen handler Init calls in this fixed order; calling Init again runs
            // them all again.
            AttendHandler.Init();
            CompanyHandler.Init();
            CrawlHandler.Init();
            CustomerHandler.Init();
            FollowUpHandler.Init();
            HKeyHandler.Init();
            HouseHandler.Init();
            PayHandler.Init();
            PermissionHandler.Init();
            RemindHandler.Init();
            RentHandler.Init();
            StoreHandler.Init();
            TaskHandler.Init();
            TodoHandler.Init();
            UserHandler.Init();
            WeidianHandler.Init();
        }
        /// <summary>
        /// 创建实体
        /// </summary>
        /// <param name="fullNameSpace"></param>
        /// <returns></returns>
        public static object CreateInstance(string path, string fullNameSpace, object[] parameters = null)
        {
            Assembly asm = System.Reflection.Assembly.LoadFrom(path);
            // Type name matching ignores case, parameters selects the constructor, and an unknown
            // type name returns null rather than throwing.
            object instance = asm.CreateInstance(fullNameSpace, true, BindingFlags.Default, null, parameters, null, null);
            return instance;
        }
        /// <summary>
        /// 获取类下的方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="methodName"></param>
        /// <returns></returns>
        public static T GetMethod<T>(object obj, string methodName) where T : class
        {
            // The first public method whose name matches is bound, so with overloads the choice
            // depends on the order GetMethods returns, which is not fixed.
            Type type = obj.GetType();
            MethodInfo[] mils = type.GetMethods();
            foreach (MethodInfo mi in mils)
            {
                if (mi.Name == methodName)
                {
                    // CreateDelegate throws when the method's signature does not fit T.
                    Delegate de = Delegate.CreateDelegate(typeof(T), obj, mi);
                    return de as T;
                }
            }
            throw new Exception("unexists methodName:" + methodName);
        }
    }
}
