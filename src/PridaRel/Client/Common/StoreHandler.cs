
/*
 * Asks HandlerFactory for an object built from an assembly file name and a type name, then binds
 * two of its named methods to static delegates; both delegates stay null until Init runs.
 */
namespace PridaRel.Client.Common
{
    public class StoreHandler
    {
        public static CallAppDelegate ShowStoreListFormHandler;
        public static CallAppDelegate DisposeStoreListFormHandler;

        public static void Init()
        {
            object obj = HandlerFactory.CreateInstance("Erp.Client.Apps.dll", "PridaRel.Client.Store.StoreFacade", null);
            ShowStoreListFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(obj, "ShowStoreListForm");
            DisposeStoreListFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(obj, "DisposeStoreListForm");
        }
    }
}
