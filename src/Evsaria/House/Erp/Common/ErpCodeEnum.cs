/*
 * Status codes returned by ERP operations, each with a Chinese message in a Description attribute
 * that can be read back by reflection. Values below 1000 reuse HTTP numbers for success, bad
 * request, unauthorized, forbidden, not found and server error, while 405 and 450 carry meanings
 * of their own here. Codes from 9000 up are grouped in numeric blocks: general codes at 9000–9012,
 * stores from 9100, users from 9150, houses from 9200 and attendance from 9250. Obsolete members
 * raise compiler warnings, and most of them have no Description.
 */
using System;
using System.ComponentModel;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 返回状态码
    /// </summary>
    public enum ErpCodeEnum
    {
        [Description("操做已完成")]
        OK = 200,

        [Description("客户端提交的数据错误")]
        BadRequest = 400,

        [Description("未经授权")]
        [Obsolete]
        Unauthorized = 401,

        [Description("没有权限")]
        Forbidden = 403,

        [Description("数据不存在")]
        UnExists = 404,

        [Description("存在相同数据")]
        Exists = 405,

        [Description("单多多密码错误")]
        PwdError = 450,

        [Description("服务器错误")]
        ServerError = 500,

        [Obsolete]
        UnknowError = 9000,

        [Obsolete]
        UnPermission = 9002,

        [Obsolete]
        ForbidIP = 9003,

        [Obsolete]
        PostUnValidData = 9004,

        [Description("不存在的操做")]
        UnExistsOper = 9005,

        [Description("门店开启授权登录,您的电脑还未授权")]
        ComputerUnauthorized = 9006,

        [Description("超过上限")]
        ReachLimit = 9007,

        [Description("获取mac失败")]
        GetMACError = 9008,

        [Description("有效期内:vip")]
        Company_InVipTime = 9010,

        [Description("有效期内:最后登录时间没有超过半年")]
        Company_InActiveTime = 9011,

        [Description("公司不存在")]
        Company_UnExists = 9012,

        #region 门店相关

        [Description("不可以删除系统默认的门店")]
        Stroe_Delete_CannotDelSysDefStore = 9100,
        [Description("删除门店时，至少保留一个门店")]
        Stroe_Delete_LeastOneStroe = 9101,
        [Description("删除门店时，需要先清除门店下所有的业务员")]
        Stroe_Delete_MustClearUser = 9102,
        [Description("删除门店时，需要先清除门店下所有的房源")]
        Stroe_Delete_MustClearHouseData = 9103,

        [Description("设置的店长,不是该门店的员工")]
        Stroe_IsNotStoreUser = 9104,

        #endregion

        #region 员工相关

        [Description("删除员工，不可以删除管理员")]
        User_Delete_CannotDeleteManager = 9150,

        [Description("添加员工，手机号不是单多多用户")]
        User_Invite_UnExistsMobileNO = 9151,

        [Description("添加员工，不存在邀请关系，或邀请已过期，请联系管理员重新邀请.")]
        User_Invite_UnExistsInvite = 9152,

        #endregion

        #region 房源相关

        /// <summary>
        /// Returned when none of the duplicate-check fields was filled in;
        /// UpdateCompanyHouseDataResultEnum.UnInputRepetitionExclusionField (value 4) carries the
        /// same meaning.
        /// </summary>
        [Description("没有输入排除重复的字段(例如:楼号、单元、门牌、房东电话...)")]
        House_UnInputRepetitionExclusionField = 9200,

        #endregion

        #region 考勤

        [Description("考勤规则不支持当前客户端打卡")]
        Attend_UnSupportClientType = 9250,

        [Description("当前链接的WIFI不能打卡")]
        Attend_UnExistsWIFI = 9251,

        [Description("获取WIFI失败")]
        Attend_LoadWIFIFail = 9252,

        #endregion
    }
}
