using System;

namespace Evsaria.House.Erp.Common.Entity.HKey
{
    /// <summary>
    /// 钥匙操作记录(入库、借出、归还等)
    /// </summary>
    public class HKeyRecord
    {
        /// <summary>
        /// 公司Id
        /// </summary>
        public int CompanyId;

        /// <summary>
        /// 钥匙Id
        /// </summary>
        public int HKeyId;

        /// <summary>
        /// 记录Id
        /// </summary>
        public int HKeyRecordId;

        /// <summary>
        /// 操作类型
        /// </summary>
        public HKeyOperTypeEnum OperType;

        /// <summary>
        /// 借钥匙的公司类型
        /// </summary>
        public HKeyCompanyTypeEnum LendCompanyType;

        /// <summary>
        /// 借钥匙人(本公司)
        /// </summary>
        public int LendOurUserId;

        /// <summary>
        /// 借钥匙的公司(外公司)
        /// </summary>
        public string LendOtherCompanyName;

        /// <summary>
        /// 借钥匙人(外公司)
        /// </summary>
        public string LendOtherUserName;

        /// <summary>
        /// 借钥匙人电话(外公司)
        /// </summary>
        public string LendOtherUserTel;

        /// <summary>
        /// 借出数量
        /// </summary>
        public int LendHKeyCount;

        /// <summary>
        /// 借出时间
        /// </summary>
        public DateTime LendTime;

        /// <summary>
        /// 借出操作人
        /// </summary>
        public int LendOperUserId;

        /// <summary>
        /// 归还(或其它操作)时间
        /// </summary>
        public DateTime RevertTime;

        /// <summary>
        /// 归还(或其它操作)操作人
        /// </summary>
        public int RevertOperUserId;

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark;

        /// <summary>
        /// 录入时间
        /// </summary>
        public DateTime AddTime;

        /// <summary>
        /// 记录编号,如 HR000042
        /// </summary>
        public string SysNO
        {
            get { return "HR" + HKeyRecordId.ToString().PadLeft(6, '0'); }
        }
    }
}
