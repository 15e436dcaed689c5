/*
 * A posting class set up for UTF-8 pages. Its login and posting steps have empty bodies, so it
 * sends no requests.
 */
using System.Text;
using Openlab.Utils.Html;
using HouseCommon;
using System.Web;

namespace HouseClient
{
    public class ZhaoFang114 : HousePostBase
    {
        public ZhaoFang114()
            : base(Encoding.UTF8)
        {

        }

        protected override void LoginProc()
        {
           
        }

        protected override void PostHouseData()
        {
            
        }
    }
}
