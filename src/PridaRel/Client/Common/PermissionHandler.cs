/*
 * Loads the permission facade from a separate assembly by type name and binds its show and dispose
 * methods to two static delegates. Callers invoke these delegates directly, so Init must have run
 * first, because both start null.
 */
namespace PridaRel.Client.Common
{
    using PridaRel.Entity.User;
    using Evsaria.House.Erp.Common;
    using HouseClient;

    public class PermissionHandler
    {
        public static CallAppDelegate ShowPermissionMainFormHandler = null;
        public static CallAppDelegate DisposePermissionMainFormHandler = null;

        public static void Init()
        {
            object facade = HandlerFactory.CreateInstance("Erp.Client.Apps.dll", "PridaRel.Client.Permission.PermissionFacade", null);
            ShowPermissionMainFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(facade, "ShowPermissionMainForm");
            DisposePermissionMainFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(facade, "DisposePermissionMainForm");
        }
    }
}
