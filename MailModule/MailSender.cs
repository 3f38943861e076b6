/*
 * Sends one message over SMTP using the host, port and SSL flag from a MailConfig, adding login
 * credentials only when a user name is set.
 */
using System.Net;
using System.Net.Mail;

namespace RenneDor.Dornevik.MailModule
{
    /// <summary>
    /// SMTP 发送邮件
    /// </summary>
    public static class MailSender
    {
        /// <summary>
        /// 用 config 的服务器发送 message；发送失败时抛出 SmtpException
        /// </summary>
        /// <param name="config">邮件服务器配置</param>
        /// <param name="message">邮件</param>
        public static void Send(MailConfig config, MailMessage message)
        {
            // A new client is made for each call and disposed once the send finishes.
            using (var client = new SmtpClient(config.Host, config.Port))
            {
                client.EnableSsl = config.EnableSSL;
                if (!string.IsNullOrEmpty(config.User))
                {
                    client.Credentials = new NetworkCredential(config.User, config.Password);
                }
                client.Send(message);
            }
        }
    }
}
