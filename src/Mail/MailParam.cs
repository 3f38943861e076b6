namespace RenneDor.Dornevik.BusinessServices.Mail
{
    using RenneDor.Dornevik.BusinessServices.mail;

    /// <summary>
    ///     邮件参数职责
    /// </summary>
    public class MailParam
    {
        /// <summary>
        ///     邮件类别
        /// </summary>
        public MailCategory Category { get; set; }

        /// <summary>
        ///     收件人地址
        /// </summary>
        public string ToAddress { get; set; }

        /// <summary>
        ///     用户名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        ///     用户标识
        /// </summary>
        public int UserID { get; set; }

        /// <summary>
        ///     用户密码
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 用户原始密码(没有经过加密的密码)
        /// </summary>
        public string userPassword { get; set; }
    }
}
