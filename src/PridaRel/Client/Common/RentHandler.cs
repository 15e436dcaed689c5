/*
 * Binds the rent screens' show and dispose entry points to static delegates at run time. Init
 * creates an object through HandlerFactory from an assembly file name and a type name. It then
 * assigns each of the eight CallAppDelegate fields by looking up the method of the same name on
 * that object. The fields stay null until Init runs, and callers invoke the fields directly
 * because no wrapper methods exist here.
 */
using System.Reflection;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;

namespace PridaRel.Client.Common
{
    public class RentHandler
    {
        #region 租房

        public static CallAppDelegate ShowDefaultFormHandler;
        public static CallAppDelegate DisposeDefaultFormHandler;
        public static CallAppDelegate ShowItemListFormHandler;
        public static CallAppDelegate DisposeItemListFormHandler;
        public static CallAppDelegate ShowItemChargeListFormHandler;
        public static CallAppDelegate DisposeItemChargeListFormHandler;
        public static CallAppDelegate ShowHouseListFormHandler;
        public static CallAppDelegate DisposeHouseListFormHandler;

        public static void Init()
        {
            // This loads from a different assembly file and type than HouseHandler.Init, so each
            // class has to be initialised on its own.
            object o = HandlerFactory.CreateInstance("Erp.Client.Apps.dll", "PridaRel.Client.Rented.RentedFacade", null);

            ShowDefaultFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "ShowDefaultForm");
            DisposeDefaultFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "DisposeDefaultForm");
            ShowItemListFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "ShowItemListForm");
            DisposeItemListFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "DisposeItemListForm");
            ShowItemChargeListFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "ShowItemChargeListForm");
            DisposeItemChargeListFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "DisposeItemChargeListForm");
            ShowHouseListFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "ShowHouseListForm");
            DisposeHouseListFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(o, "DisposeHouseListForm");
        }
        

        #endregion
    }
}
