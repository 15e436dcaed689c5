/*
 * Polls the server once a minute for the number of pending reminders and updates the to-do UI.
 * Every UI change is run through Invoke on the root control so it executes on that control's
 * thread while this worker waits.
 */
using Evsaria.House.Erp.Common;
using System.Windows.Forms;


namespace Evsaria.House.Erp
{
    public class SeqThread_GetRemind : SequentialThreadItem
    {
        public override int IntervalMinutes
        {
            get { return 1; }
        }
        public override void Do()
        {
            int remind_todoCount = 0;
            ErpCodeEnum code;
            code = ErpService.Remind_GetTodoCount(CompanyClientGlobal.Root.JoinCompanyInfo, out remind_todoCount);
            // The stored count, the pop-up and the to-do refresh change only when the call
            // succeeds; the pop-up is shown only when at least one reminder is pending.
            if (code == ErpCodeEnum.OK)
            {
                CompanyClientGlobal.Root.InvokeControl.Invoke((MethodInvoker)delegate
                {
                    CompanyClientGlobal.Root._todoForm.CountCollection.RemindCount = remind_todoCount;
                    if (remind_todoCount>0)
                    {
                        CompanyClientGlobal.Root._forthwithForm.DD_Show();
                    }
                    CompanyClientGlobal.Root._todoForm.SetData();
                });
            }
            // Runs even when the call fails, so the menu badge reflects whatever counts the to-do
            // form last held.
            CompanyClientGlobal.Root.InvokeControl.Invoke((MethodInvoker)delegate
            {
                CompanyClientGlobal.Root.Menu_ShowTodo(CompanyClientGlobal.Root._todoForm.CountCollection.Have);
            });

        }
    }
}
