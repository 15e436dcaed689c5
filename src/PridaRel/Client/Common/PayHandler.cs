/*
 * Binds ShowPayAlertFormHandler to a payment facade loaded from another assembly at runtime; Init
 * must run before the delegate is used.
 */
namespace PridaRel.Client.Common
{
    public class PayHandler
    {
        public static CallAppDelegate ShowPayAlertFormHandler;

        public static void Init()
        {
            object payFacade = HandlerFactory.CreateInstance("Erp.Client.Apps.dll", "PridaRel.Client.Pay.PayFacade", null);
            ShowPayAlertFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(payFacade, "ShowPayAlertForm");
        }
    }
}
