/*
 * Builds the mail sent after a successful registration. GetMailContract fills a MailContract whose
 * body TemplateService renders from the WelcomeTONOEmail template. The template gets the user name
 * and address from the MailParam plus the current time, and the sender address comes from
 * AppSettings.FromEmailAddress.
 */
namespace RenneDor.Dornevik.BusinessServices.Mail
{
    using System;
    using RenneDor.Dornevik.BusinessServices.mail;
    using RenneDor.Dornevik.Core.Common;
    using RenneDor.Dornevik.TemplateEngine;

    /// <summary>
    ///     注册成功email职责
    /// </summary>
    public class RegisterSuccessGenerator : IMailGenerator
    {
        /// <summary>
        ///     模板服务api
        /// </summary>
        private readonly TemplateService templateService;
        /// <summary>
        /// Per-instance mail parameters; the recipient address is read from it twice, once as a
        /// template parameter and once as the contract's ToAddress.
        /// </summary>
        private readonly MailParam param;
        /// <summary>
        ///     构造函数
        /// </summary>
        /// <param name="templateService">模板服务</param>
        /// <param name="param">邮件参数</param>
        public RegisterSuccessGenerator (TemplateService templateService, MailParam param)
        {
            if (param != null)
            {
                this.param = param;
                this.templateService = templateService;
            }
            else
            {
                new Exception("param is error");
            }
        }

        private string GetBody()
        {
            var templateContract = new TemplateContract ("WelcomeTONOEmail");

            templateContract.Parameters.Add ("UserName", param.UserName);
            templateContract.Parameters.Add("Email",param.ToAddress);
            // Convert.ToString on a DateTime uses the current thread culture, so the timestamp
            // text in the body follows the culture of whichever thread builds the mail.
            templateContract.Parameters.Add("DateTime", Convert.ToString(DateTime.Now));
            return this.templateService.Generate (templateContract);
        }

        /// <summary>
        ///     得到邮件标题
        /// </summary>
        /// <returns>邮件标题</returns>
        private string GetSuject()
        {
            return "ono注册成功提示!";
        }

        #region IMailGenerator Members

        public MailContract GetMailContract()
        {
            // DateTime.Now is read again for MailDate, after GetBody has already run for Body in
            // this initializer, so the two times can differ slightly.
            var mail = new MailContract
            {
                Body = this.GetBody (),
                MailDate = DateTime.Now.ToString (),
                Priority = System.Net.Mail.MailPriority.Normal,
                Subject = this.GetSuject (),
                FromAddress = AppSettings.FromEmailAddress,
                ToAddress = param.ToAddress
            };
            return mail;
        }

        #endregion
    }
}
