/*
 * Translates an ErpCodeEnum error code into a Chinese message for the user through one static
 * switch with no shared state, so calls need no order or setup.
 */
namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 错误码的Text定义
    /// </summary>
    public class ErpCodeEnumText
    {
        /// <summary>
        /// 错误码的Text定义
        /// </summary>
        public static string GetText(ErpCodeEnum code)
        {
            // Any code without a case below keeps this default, which matches the UnknowError text
            // except for its trailing period.
            string retStr = "服务器错误";
            switch (code)
            {
                case ErpCodeEnum.UnknowError:
                    retStr = "服务器错误.";
                    break;
                case ErpCodeEnum.BadRequest:
                    retStr = "提交的数据不完整.";
                    break;
                case ErpCodeEnum.UnPermission:
                    retStr = "您没有访问该门店的权限.";
                    break;
                case ErpCodeEnum.ForbidIP:
                    retStr = "您所在的IP 禁止访问该门店.";
                    break;
                // The store-deletion cases describe what blocks removing a store: it is the system
                // default store, it is the last remaining store, or it still has staff or house
                // data.
                case ErpCodeEnum.Stroe_Delete_CannotDelSysDefStore:
                    retStr = "不能删除系统默认的门店.";
                    break;
                case ErpCodeEnum.Stroe_Delete_LeastOneStroe:
                    retStr = "至少要有一个门店.";
                    break;
                case ErpCodeEnum.Stroe_Delete_MustClearUser:
                    retStr = "请把门店下的业务员调转到其它门店或删除后，才可以删除门店";
                    break;
                case ErpCodeEnum.Stroe_Delete_MustClearHouseData:
                    retStr = "请把门店下的房源调转到其它门店或删除后，才可以删除门店";
                    break;
                case ErpCodeEnum.Stroe_IsNotStoreUser:
                    retStr = "不是门店内的员工";
                    break;
                case ErpCodeEnum.User_Delete_CannotDeleteManager:
                    retStr = "不可以删除管理员";
                    break;
               
            }

            return retStr;
        }
    }
}
