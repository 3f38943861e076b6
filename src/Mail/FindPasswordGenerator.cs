/*
 * Builds the password-recovery email: the "FindPassword" template is rendered with the user's
 * password as its parameter, and the result is combined with a fixed subject, the sender address
 * from AppSettings and the recipient from MailParam. The template is rendered again on every
 * GetMailContract call.
 */
using System;
using RenneDor.Dornevik.TemplateEngine;
using RenneDor.Dornevik.Core.Common;
using RenneDor.Dornevik.BusinessServices.mail;

namespace RenneDor.Dornevik.BusinessServices.Mail
{
    public class FindPasswordGenerator : IMailGenerator
    {
        private readonly TemplateService templateService;
        private readonly MailParam param;
        public FindPasswordGenerator(TemplateService templateService,MailParam param)
        {
            // Both fields, templateService included, are assigned only inside this branch.
            if (param != null)
            {
                this.param=param;
                this.templateService = templateService;
            }
            else
            {
                new Exception("param is error");
            }
        }
        private String GetBody()
        {
            TemplateContract tempContract = new TemplateContract("FindPassword");
            tempContract.Parameters.Add("password", param.userPassword);
            return templateService.Generate(tempContract);
        }
        private String GetSuject()
        {
            return "ono找回密码提示!";
        }
        public MailContract GetMailContract()
        {
            // MailDate is the current time turned into a string in the current culture's format.
            return new MailContract()
            {
                Body=GetBody(),
                MailDate=DateTime.Now.ToString(),
                Priority=System.Net.Mail.MailPriority.Normal,
                Subject=GetSuject(),
                FromAddress=AppSettings.FromEmailAddress,
                ToAddress=param.ToAddress,
            };
        }
    }
}
