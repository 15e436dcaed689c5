/*
 * Loads the to-do facade type from a separate assembly by name at run time. Init binds its
 * ShowTodoForm and RefDataTodoForm methods to static delegates, which stay null until Init is
 * called.
 */
namespace PridaRel.Client.Common
{
    public class TodoHandler
    {
        static public CallAppDelegate ShowTodoFormHandler, RefDataTodoFormHandler;

        static public void Init()
        {
            object ins = HandlerFactory.CreateInstance("Erp.Client.Apps.dll", "PridaRel.Client.Todo.TodoFacade", null);
            ShowTodoFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(ins, "ShowTodoForm");
            RefDataTodoFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(ins, "RefDataTodoForm");
        }
    }
}
