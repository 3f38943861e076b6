/*
 * Builds the welcome email for a new registration: the "RegisterMail" template is rendered with
 * the user name, the recipient address and the user id, and then combined with a fixed subject and
 * the sender address from AppSettings. Unlike the password generator, the constructor stores both
 * arguments without checking them.
 */
using System;
using RenneDor.Dornevik.TemplateEngine;
using RenneDor.Dornevik.BusinessServices.mail;
using RenneDor.Dornevik.Core.Common;

namespace RenneDor.Dornevik.BusinessServices.Mail
{
    public partial class RegisterMailGenerator:IMailGenerator
    {
        private readonly TemplateService templateService;
        private readonly MailParam param;
        public RegisterMailGenerator(TemplateService templateService, MailParam mailParam)
        {
            this.templateService=templateService;
            this.param = mailParam;
        }

        private string GetBody()
        {
            var template = new TemplateContract("RegisterMail");
            template.Parameters.Add("UserName", param.UserName);
            // The Email parameter reuses the recipient address, so the template shows the same
            // address the mail is sent to.
            template.Parameters.Add("Email", param.ToAddress);
            // The numeric id is turned into a string before it goes into the template parameters.
            template.Parameters.Add("UserID", param.UserID.ToString());
            return templateService.Generate(template);
        }

        private string GetSuject()
        {
            return "欢迎注册ono!";
        }

        public MailContract GetMailContract()
        {
            return new MailContract
            {
                Body = GetBody(),
                MailDate = DateTime.Now.ToString(),
                Priority = System.Net.Mail.MailPriority.Normal,
                Subject = GetSuject(),
                FromAddress = AppSettings.FromEmailAddress,
                ToAddress = param.ToAddress
            };
        }
    }
}
