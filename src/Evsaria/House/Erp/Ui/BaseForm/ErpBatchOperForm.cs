using Evsaria.House.Erp.Common;

namespace Evsaria.House.Erp.Ui.BaseForm
{
    /// <summary>
    /// 批处理具体操作代理
    /// </summary>
    /// <returns></returns>
    public delegate ErpCodeEnum BatchOperDoDelegate();
}
