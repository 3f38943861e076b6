/*
 * Plain data row for a code of numeric CodeType belonging to UserId, with creation, send and
 * expiry times. InsertUser writes each one with UserId set.
 */
using System;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 验证码（如注册邮箱验证）。
    /// </summary>
    public class VerifyCode
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// VerifyCodeType 的数值
        /// </summary>
        public int CodeType { get; set; }
        public string Code { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime SendDate { get; set; }
        public DateTime ExpireDate { get; set; }
    }
}
