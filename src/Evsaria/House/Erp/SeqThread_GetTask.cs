using System.Windows.Forms;

using Partner.Common;
using HouseClient;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity;
using Evsaria.House.Erp.ErpControl;
 

namespace Evsaria.House.Erp
{
    public class SeqThread_GetTask : SequentialThreadItem
    {

        public override int IntervalMinutes
        {
            get
            {
                // The interval this item reports to its sequential runner is three minutes.
                return 3;
            }
        }
 
        public override void Do()
        {


            int count = 0;
            int count2 = 0;

            var ret = ErpService.Task_GetTodoCount(CompanyClientGlobal.Root.JoinCompanyInfo, out count, out count2);
            if (ret == ErpCodeEnum.OK)
            {
                CompanyClientGlobal.Root._todoForm.CountCollection.Task_TodoCount = count;
                CompanyClientGlobal.Root._todoForm.CountCollection.Task_EndCount = count2;

                CompanyClientGlobal.Root.InvokeControl.Invoke(new MethodInvoker(() =>
                {
                    CompanyClientGlobal.Root._todoForm.SetData();
                }));
            }

            // This runs whatever the service result was. A failed call leaves the previously
            // stored counts in place.
            CompanyClientGlobal.Root.InvokeControl.Invoke(new MethodInvoker(() =>
            {
                CompanyClientGlobal.Root.Menu_ShowTodo(CompanyClientGlobal.Root._todoForm.CountCollection.Have);
            }));

        }
    }
}
