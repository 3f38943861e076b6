namespace RenneDor.Dornevik.MailModule
{
    /// <summary>
    /// 邮件服务器配置
    /// </summary>
    public class MailConfig
    {
        /// <summary>
        /// SMTP 服务器
        /// </summary>
        public string Host { get; set; }

        /// <summary>
        /// SMTP 端口
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// 账号；为空时不发送凭据
        /// </summary>
        public string User { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 是否使用SSL
        /// </summary>
        public bool EnableSSL { get; set; }
    }
}
