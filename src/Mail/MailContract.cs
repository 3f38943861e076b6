using System;
using System.Net.Mail;
namespace RenneDor.Dornevik.BusinessServices.mail
{
    [Serializable]
    public class MailContract
    {
        /// <summary>
        /// 发件地址
        /// </summary>
        public string FromAddress { get; set; }

        /// <summary>
        /// 收件地址
        /// </summary>
        public string ToAddress { get; set; }

        /// <summary>
        /// 邮件主题
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// 邮件正文
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// 邮件发送日期
        /// </summary>
        public string MailDate { get; set; }

        /// <summary>
        /// 邮件发送优先级
        /// </summary>
        public MailPriority Priority { get; set; }
        /// <summary>
        /// The body is always sent as HTML. MailDate is not carried into the message, and the
        /// MailMessage constructor throws if FromAddress or ToAddress is null, empty or malformed.
        /// </summary>
        public MailMessage ToMailMessage()
        {
            return new MailMessage(FromAddress, ToAddress, Subject, Body) {IsBodyHtml=true,Priority= Priority };
        }
    }
}
