/*
 * Bridges to a follow-up form that lives in a separately loaded assembly. Init creates the facade
 * object by type name and binds its CrateFollowUpForm method to a static delegate.
 * CrateFollowUpForm packs its arguments into a string-keyed bag and invokes that delegate, so Init
 * must run first while the delegate is still null.
 */
namespace PridaRel.Client.Common
{
    using Evsaria.House.Erp.Common.Entity.FollowUp;
    using PridaRel.Entity.House;
    using Evsaria.House.Erp.Common;
    using HouseClient;

    public class FollowUpHandler
    {
        public static CallAppDelegate CrateFollowUpFormHandler = null;

        public static void Init()
        {
            object facade = HandlerFactory.CreateInstance("Erp.Client.Apps.dll", "PridaRel.Client.FollowUp.FollowUpFacade", null);
            CrateFollowUpFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(facade, "CrateFollowUpForm");
        }

        /// <summary>
        /// The key names must match the ones the facade reads; if Init has not run, the null
        /// delegate throws NullReferenceException.
        /// </summary>
        public static CallAppOutputArgs CrateFollowUpForm(CompanyHouseData simpleData, FollowUpSourceTypeEnum followUpSourceType,Action addOverHandler )
        {
            CallAppInputArgs inputArgs = new CallAppInputArgs();
            inputArgs.Set("CompanyHouseData", simpleData);
            inputArgs.Set("FollowUpSourceType", followUpSourceType);
            inputArgs.Set("AddOverHandler", addOverHandler);
            CallAppOutputArgs outputArgs = FollowUpHandler.CrateFollowUpFormHandler(inputArgs);
            return outputArgs;
        }
    }
}
