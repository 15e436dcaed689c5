namespace PridaRel.Client.Common
{
    public class RemindHandler
    {
        static public CallAppDelegate ShowForthwithFormHandler;

        static public void Init()
        {
            // The reminder windows live in a separately loaded assembly and are bound by type and
            // method name.
            object ins = HandlerFactory.CreateInstance("Erp.Client.Apps.dll", "PridaRel.Client.Remind.RemindFacade", null);
            ShowForthwithFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(ins, "ShowForthwithForm");
        }
    }
}
