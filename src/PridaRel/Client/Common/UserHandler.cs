/*
 * Connects the client to the address-list, user-list and multi-select user forms in a separately
 * loaded assembly. Init builds the facade once and binds six of its methods to static delegates,
 * which stay null until Init runs. The two wrappers move typed values into and out of string-keyed
 * argument bags for a multi-select container. The key names on both sides must match what the
 * facade itself reads and writes.
 */
namespace PridaRel.Client.Common
{
    using Evsaria.House.Erp.Common;
    using Evsaria.House.Erp.ErpControl.SelectMultiple;
    using System.Collections.Generic;
    using HouseClient;

    public class UserHandler
    {
        public static CallAppDelegate ShowAddressListFormHandler = null;
        public static CallAppDelegate DisposeAddressListFormHandler = null;
        public static CallAppDelegate ShowUserListFormHandler = null;
        public static CallAppDelegate DisposeUserListFormHandler = null;
        public static CallAppDelegate SelectUserForm_SetSelmulContainerHandler = null;
        public static CallAppDelegate SelectUserForm_GetSelmulContainerValueHandler = null;

        public static void Init()
        {
            object facade = HandlerFactory.CreateInstance("Erp.Client.Apps.dll", "PridaRel.Client.User.UserFacade", null);
            ShowAddressListFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(facade, "ShowAddressListForm");
            DisposeAddressListFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(facade, "DisposeAddressListForm");
            ShowUserListFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(facade, "ShowUserListForm");
            DisposeUserListFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(facade, "DisposeUserListForm");
            SelectUserForm_SetSelmulContainerHandler = HandlerFactory.GetMethod<CallAppDelegate>(facade, "SelectUserForm_SetSelmulContainer");
            SelectUserForm_GetSelmulContainerValueHandler = HandlerFactory.GetMethod<CallAppDelegate>(facade, "SelectUserForm_GetSelmulContainerValue");
        }

        /// <summary>
        /// Pushes the selection into the container: the whole-company flag plus the store and user
        /// id lists. The handler's output is discarded.
        /// </summary>
        public static void SetSelmulContainer(ErpSelectMultipleContainer selmulContainer, bool allCompany, List<int> storeIdList, List<int> userIdList)
        {
            CallAppInputArgs inputArgs = new CallAppInputArgs();
            inputArgs.Set("Container", selmulContainer);
            inputArgs.Set("AllCompany", allCompany);
            inputArgs.Set("StoreIdList", storeIdList);
            inputArgs.Set("UserIdList", userIdList);
            UserHandler.SelectUserForm_SetSelmulContainerHandler(inputArgs);
        }

        /// <summary>
        /// Reads the container's current selection back through the facade. The values come from
        /// the output keys allCompany, StoreIdList and UserIdList, spelled exactly as the facade
        /// writes them. Each out value is whatever Get returns for its key.
        /// </summary>
        public static void GetSelmulContainerValue(ErpSelectMultipleContainer selmulContainer, out bool allCompany, out List<int> storeIdList, out List<int> userIdList)
        {
            CallAppInputArgs inputArgs = new CallAppInputArgs();
            inputArgs.Set("Container", selmulContainer);
            CallAppOutputArgs outArgs = UserHandler.SelectUserForm_GetSelmulContainerValueHandler(inputArgs);
            allCompany = outArgs.Get<bool>("allCompany");
            storeIdList = outArgs.Get<List<int>>("StoreIdList");
            userIdList = outArgs.Get<List<int>>("UserIdList");
        }
    }
}
