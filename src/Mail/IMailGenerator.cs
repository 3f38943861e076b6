/*
 * Builds the mail contract that EMailService wraps into a bus message.
 */
using RenneDor.Dornevik.BusinessServices.mail;

namespace RenneDor.Dornevik.BusinessServices.Mail
{
    public interface IMailGenerator
    {
        /// <summary>
        /// 得到邮件实体
        /// </summary>
        /// <returns>邮件实体</returns>
        MailContract GetMailContract();
    }
}
