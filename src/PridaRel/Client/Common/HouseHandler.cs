/*
 * Lets the rest of the client open house screens and house-selection controls through delegates
 * bound at run time rather than through direct calls. Init gets an object from HandlerFactory,
 * named by an assembly file and a type name. It then fills each static CallAppDelegate field by
 * method name on that object. Each wrapper method packs its parameters into a CallAppInputArgs
 * under string keys, calls the matching delegate synchronously, and reads named entries from the
 * returned CallAppOutputArgs. Init has to run before any wrapper, because the fields start out
 * null.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using PridaRel.Entity.House;
using Evsaria.House.Erp.ErpControl.SelectMultiple;
using Evsaria.House.Erp.Ui;
using HouseClient.WebInfoExtracter;

namespace PridaRel.Client.Common
{
    public class HouseHandler
    {
        #region HouseFacade

        /// <summary>
        /// Each handler field is null until Init assigns it, and invoking a null delegate throws a
        /// NullReferenceException. The fields are public and static, so the whole process shares
        /// one set of bindings.
        /// </summary>
        public static CallAppDelegate ShowAddFormHandler;
        public static CallAppDelegate ShowUpdateFormHandler;

        public static CallAppDelegate ShowRentManageFormHandler;
        public static CallAppDelegate DisposeRentManageFormHandler;
        public static CallAppDelegate ShowSellManageFormHandler;
        public static CallAppDelegate DisposeSellManageFormHandler;
        public static CallAppDelegate ShowRecycleFormHandler;
        public static CallAppDelegate DisposeRecycleFormHandler;
        public static CallAppDelegate ShowFollowListFormHandler;
        public static CallAppDelegate DisposeFollowListFormHandler;
        public static CallAppDelegate ShowBatchOperationFormHandler;
        public static CallAppDelegate SelectHouseContainerHandler;
        public static CallAppDelegate SelectHouseGetSelmulContainerValueHandler;

        public static CallAppDelegate Body_HouseInfo_HouseListSimpleHouseDataInfo_Form_CreateHandler;
        public static CallAppDelegate Body_HouseInfo_HouseListSimpleHouseDataInfo_Form_LoadDataHandler;
        public static CallAppDelegate ShowHouseListSetColumnFormHandler;


        /// <summary>
        /// Each call creates a fresh target object and rebinds all sixteen fields to it.
        /// </summary>
        public static void Init()
        {
            // The assembly file name and full type name are plain strings, so moving or renaming
            // the target class shows up only at run time, when Init runs.
            object o = HandlerFactory.CreateInstance("Erp.Client.App.House.dll", "PridaRel.Client.House.HouseFacade", null);

            // Each string must match a method name on the created object. CallAppDelegate fixes
            // the signature the wrappers rely on: it takes a CallAppInputArgs and returns a
            // CallAppOutputArgs.
            ShowAddFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "ShowAddForm");
            ShowUpdateFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "ShowUpdateForm");

            ShowRentManageFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "ShowRentManageForm");
            DisposeRentManageFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "DisposeRentManageForm");
            ShowSellManageFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "ShowSellManageForm");
            DisposeSellManageFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "DisposeSellManageForm");
            ShowRecycleFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "ShowRecycleForm");
            DisposeRecycleFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "DisposeRecycleForm");
            ShowFollowListFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "ShowFollowListForm");
            DisposeFollowListFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "DisposeFollowListForm");
            ShowBatchOperationFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "ShowBatchOperationForm");
            SelectHouseContainerHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "SelectHouseContainer");
            SelectHouseGetSelmulContainerValueHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "SelectHouseGetSelmulContainerValue");

            Body_HouseInfo_HouseListSimpleHouseDataInfo_Form_CreateHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "Body_HouseInfo_HouseListSimpleHouseDataInfo_Form_Create");
            Body_HouseInfo_HouseListSimpleHouseDataInfo_Form_LoadDataHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "Body_HouseInfo_HouseListSimpleHouseDataInfo_Form_LoadData");
            ShowHouseListSetColumnFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "ShowHouseListSetColumnForm");

        }

        /// <summary>
        /// The add form gets the data type and a starting CompanyHouseData under the keys
        /// "HouseDataType" and "CompanyHouseData". These keys must match what the bound method
        /// reads, and the outcome reaches the caller only through callBack.
        /// </summary>
        public static void ShowAddForm(HouseClient.HouseDataType houseDataType, CompanyHouseData chData, HouseClient.Action<UpdateResultEnum, CompanyHouseData> callBack)
        {
            CallAppInputArgs args = new CallAppInputArgs();
            args.Set("HouseDataType", houseDataType);
            args.Set("CompanyHouseData", chData);

            // The handler call blocks until it returns, so callBack runs afterwards on the same
            // thread.
            CallAppOutputArgs ret = ShowAddFormHandler(args);
            UpdateResultEnum result = ret.Get<UpdateResultEnum>("Result");
            CompanyHouseData newCompanyHouseData = ret.Get<CompanyHouseData>("CompanyHouseData");
            // Both values are read from the output args by key. "CompanyHouseData" is used as both
            // the input key and the output key, and the callback gets whatever object the handler
            // put back, which need not be chData.
            callBack(result, newCompanyHouseData);
        }

        /// <summary>
        /// 显示修改房源的界面
        /// </summary>
        /// <param name="houseId">要修改的房源ID</param>
        /// <param name="target">要修改的房源的数据源</param>
        /// <param name="callBack">修改完成后的回调函数</param>
        public static void ShowUpdateForm(int houseId, HouseInfoTargetEnum target, HouseClient.Action<UpdateResultEnum, CompanyHouseData> callBack)
        {
            // Unlike ShowAddForm, this sends only the id and the target enum, not a
            // CompanyHouseData. The result is unpacked and passed to callBack in the same way as
            // in ShowAddForm.
            CallAppInputArgs args = new CallAppInputArgs();
            args.Set("HouseId", houseId);
            args.Set("Target", target);

            CallAppOutputArgs ret = ShowUpdateFormHandler(args);
            UpdateResultEnum result = ret.Get<UpdateResultEnum>("Result");
            CompanyHouseData newCompanyHouseData = ret.Get<CompanyHouseData>("CompanyHouseData");
            callBack(result, newCompanyHouseData);

        }

        /// <summary>
        /// Returns the handler's output args untouched, so the caller reads whatever entries the
        /// rent-management handler puts there. ShowSellManage below differs only in the delegate it
        /// invokes.
        /// </summary>
        public static CallAppOutputArgs ShowRentManage(HouseClient.HouseDataType houseDataType, bool isShowWd)
        {
            CallAppInputArgs args = new CallAppInputArgs();
            args.Set("HouseDataType", houseDataType);
            args.Set("IsShowWd", isShowWd);
            return ShowRentManageFormHandler(args);
        }

        public static CallAppOutputArgs ShowSellManage(HouseClient.HouseDataType houseDataType, bool isShowWd)
        {
            CallAppInputArgs args = new CallAppInputArgs();
            args.Set("HouseDataType", houseDataType);
            args.Set("IsShowWd", isShowWd);
            return ShowSellManageFormHandler(args);
        }

        /// <summary>
        /// 在selmulContainer上弹出选择房源的框
        /// </summary>
        /// <param name="selmulContainer"></param>
        /// <param name="spiderType"></param>
        /// <param name="dic"></param>
        /// <param name="selectMaxCount"></param>
        public static void SelectHouseContainer(ErpSelectMultipleContainer selmulContainer, SpiderType spiderType, Dictionary<int, string> dic, int selectMaxCount)
        {
            // The container control itself is passed, so the bound method acts on that instance.
            // dic and selectMaxCount go with it under "Dic" and "SelectMaxCount".
            CallAppInputArgs args = new CallAppInputArgs();
            args.Set("Container", selmulContainer);
            args.Set("SpiderType", spiderType);
            args.Set("Dic", dic);
            args.Set("SelectMaxCount", selectMaxCount);

            // The returned output args are discarded. The selection is read back later through
            // SelectHouseGetSelmulContainerValue on the same container.
            SelectHouseContainerHandler(args);
            
        }

        /// <summary>
        /// 获取selmulContainer中的值
        /// </summary>
        /// <param name="selmulContainer"></param>
        /// <returns></returns>
        public static Dictionary<int, string> SelectHouseGetSelmulContainerValue(ErpSelectMultipleContainer selmulContainer)
        {
            CallAppInputArgs args = new CallAppInputArgs();
            args.Set("Container", selmulContainer);
            CallAppOutputArgs ret = SelectHouseGetSelmulContainerValueHandler(args);

            // The dictionary comes from the "Dic" entry, the same key SelectHouseContainer uses
            // for input, so the two calls form a set-then-read pair on one container.
            Dictionary<int, string> dic = ret.Get<Dictionary<int, string>>("Dic");
            return dic;            
        }

        #endregion
    }
}
