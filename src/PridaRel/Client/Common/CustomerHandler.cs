/*
 * Wraps a customer facade that is loaded at run time: Init creates an instance of
 * PridaRel.Client.Customer.CustomerFacade from Erp.Client.Apps.dll and binds each static
 * CallAppDelegate field to the facade method of the same name. Each public method packs its
 * parameters into a CallAppInputArgs under string keys, calls the bound delegate synchronously,
 * and reads named values out of the returned CallAppOutputArgs. Init must run before any other
 * member, because calling a delegate field that is still null throws NullReferenceException.
 */
using System;
using Evsaria.House.Erp;
using System.Collections.Generic;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.ErpControl.SelectMultiple;
using Evsaria.House.Erp.Ui;
using Evsaria.House.Erp.Common.Entity.Customer;
namespace PridaRel.Client.Common
{
    public class CustomerHandler
    {
        /// <summary>
        /// These delegate fields are null until Init runs; calling Init again rebinds all of them
        /// to whatever object CreateInstance returns that time.
        /// </summary>
        public static CallAppDelegate ShowAddFormHandler;
        public static CallAppDelegate ShowUpdateFormHandler;
        public static CallAppDelegate ShowToHireListFormHandler;
        public static CallAppDelegate DisposeToHireListFormHandler;
        public static CallAppDelegate ShowToBuyListFormHandler;
        public static CallAppDelegate DisposeToBuyListFormHandler;
        public static CallAppDelegate SelectCustomerContainerHandler;
        public static CallAppDelegate SelectCustomerGetSelmulContainerValueHandler;

        public static void Init()
        {
            // CreateInstance is given the assembly file name and full type name, with null as the
            // third argument; the same returned object is then passed to every GetMethod call
            // below.
            object assembly = HandlerFactory.CreateInstance("Erp.Client.Apps.dll", "PridaRel.Client.Customer.CustomerFacade", null);
            ShowAddFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(assembly, "ShowAddForm");
            ShowUpdateFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(assembly, "ShowUpdateForm");
            ShowToHireListFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(assembly, "ShowToHireListForm");
            DisposeToHireListFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(assembly, "DisposeToHireListForm");
            ShowToBuyListFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(assembly, "ShowToBuyListForm");
            DisposeToBuyListFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(assembly, "DisposeToBuyListForm");

            SelectCustomerContainerHandler = HandlerFactory.GetMethod<CallAppDelegate>(assembly, "SelectCustomerContainer");
            SelectCustomerGetSelmulContainerValueHandler = HandlerFactory.GetMethod<CallAppDelegate>(assembly, "SelectCustomerGetSelmulContainerValue");
        }

        /// <summary>
        /// 添加客户
        /// </summary>
        public static void ShowAddForm(HouseClient.Action<UpdateResultEnum, CustomerInfo> callBack)
        {
            var args = new CallAppInputArgs();
            // The handler is called synchronously, so the callback below runs only after it
            // returns, on the calling thread.
            var cOut = ShowAddFormHandler(args);
            var result = cOut.Get<UpdateResultEnum>("Result");
            var customerInfo = cOut.Get<CustomerInfo>("CustomerInfo");
            // The callback fires for every result value, so callers must check result rather than
            // assume a customer was added; customerInfo is whatever the facade put under
            // "CustomerInfo".
            callBack(result, customerInfo);
        }

        /// <summary>
        /// 更新客户
        /// </summary>
        public static void ShowUpdateForm(int customerId, HouseClient.Action<UpdateResultEnum, CustomerInfo> callBack)
        {
            var args = new CallAppInputArgs();
            // Keys are plain strings, so a spelling change here is not caught by the compiler.
            args.Set("CustomerId", customerId);
            var cOut = ShowUpdateFormHandler(args);
            var result = cOut.Get<UpdateResultEnum>("Result");
            var customerInfo = cOut.Get<CustomerInfo>("CustomerInfo");
            callBack(result, customerInfo);
        }

        /// <summary>
        /// 发布求租房需求管理界面
        /// </summary>
        public static CallAppOutputArgs ShowToHireManage(HouseClient.WebInfoExtracter.SpiderType spiderType)
        {
            var args = new CallAppInputArgs();
            args.Set("SpiderType", spiderType);
            // The output args are returned unread, so the caller decides which values to pull out
            // of them.
            return ShowToHireListFormHandler(args);
        }

        /// <summary>
        /// 发布求购房需求管理界面
        /// </summary>
        public static CallAppOutputArgs ShowToBuyManage(HouseClient.WebInfoExtracter.SpiderType spiderType)
        {
            var args = new CallAppInputArgs();
            args.Set("SpiderType", spiderType);
            return ShowToBuyListFormHandler(args);
        }

        /// <summary>
        /// 显示选择客户的界面
        /// </summary>
        public static void SelectCustomerContainer(ErpSelectMultipleContainer selmulContainer, HouseClient.HouseDataType houseDataType, Dictionary<int, string> dic, int selectMaxCount)
        {
            var args = new CallAppInputArgs();
            args.Set("Container", selmulContainer);
            args.Set("HouseDataType", houseDataType);
            args.Set("Dic", dic);
            args.Set("SelectMaxCount", selectMaxCount);
            // The output of this call is discarded; the selected values are obtained separately
            // through SelectCustomerGetSelmulContainerValue, passing the same container.
            SelectCustomerContainerHandler(args);
        }

        /// <summary>
        /// 从选择客户的控制界面获得客户
        /// </summary>
        public static Dictionary<int, string> SelectCustomerGetSelmulContainerValue(ErpSelectMultipleContainer selmulContainer)
        {
            var args = new CallAppInputArgs();
            args.Set("Container", selmulContainer);
            var cOut = SelectCustomerGetSelmulContainerValueHandler(args);
            // Returns the "Dic" entry of the output, an int-to-string dictionary of the same shape
            // as the dic argument given to SelectCustomerContainer.
            return cOut.Get<Dictionary<int, string>>("Dic");
        }
    }
}
