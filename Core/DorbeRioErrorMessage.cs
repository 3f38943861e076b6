namespace RenneDor.Dornevik.Core
{
    /// <summary>
    /// 状态码
    /// </summary>
    public static class DorbeRioErrorMessage
    {
        /// <summary>
        /// 邮件发送成功
        /// </summary>
        public const int ONO_EMAIL_SUCCESS = 1;

        /// <summary>
        /// 邮件发送失败
        /// </summary>
        public const int ONO_EMAIL_FAILED = 0;
    }
}
