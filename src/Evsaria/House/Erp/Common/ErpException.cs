using Partner.Common;
using System;
namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// Erp异常
    /// </summary>
    [System.Obsolete]
    public class ErpException : Exception
    {
        /// <summary>
        ///Erp错误码
        /// </summary>
        public ErpCodeEnum Code;
        /// <summary>
        /// 请求参数
        /// </summary>
        public ErpReqArgs ReqArgs;
        /// <summary>
        /// 响应参数
        /// </summary>
        public  ErpRespArgs RespArgs;

        /// <summary>
        /// Erp异常
        /// </summary>
        /// <param name="erpCode">错误码</param>
        public ErpException(ErpCodeEnum erpCode) : base("")
        {
            // The base message is empty because Message is overridden to derive its text from
            // Code.
            this.Code = erpCode;
        }
        /// <summary>
        /// 输出文字
        /// </summary>
        public override string Message
        {
            // Text comes from the enum's display text, so the exception has no free-form message
            // of its own.
            get
            {
                return Partner.Common.EnumText.Get<ErpCodeEnum>(this.Code);
            }
        }
        /// <summary>
        /// 输出文字
        /// </summary>
        /// <returns>返回Message数据</returns>
        public override string ToString()
        {
            // Returns only the code text, without the stack trace the default ToString includes.
            return this.Message;
        }
    }
}
