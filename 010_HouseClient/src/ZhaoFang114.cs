using System.Text;
using Openlab.Common;
using Openlab.Utils.Html;
using HouseCommon;
using Openlab.Utils;
using System.Web;
using Openlab.Utils.File;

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
