/*
 * Builds the invitation mail for IMailGenerator. The body is the "Invite" template filled with the
 * inviting user's ID and name, the subject is a fixed string, and the sender and recipient come
 * from AppSettings and the MailParam given at construction.
 */
using RenneDor.Dornevik.BusinessServices.mail;
using RenneDor.Dornevik.Core.EventMessages;
using RenneDor.Dornevik.DataProvider;
using RenneDor.Dornevik.Core.Security;
using RenneDor.Dornevik.TemplateEngine;
using System;
using System.Net.Mail;
using RenneDor.Dornevik.Core.Common;

namespace RenneDor.Dornevik.BusinessServices.Mail
{
    public class InviteMailGenerator : IMailGenerator
    {
        private readonly TemplateService templateService;
        private readonly MailParam param;

        public InviteMailGenerator(TemplateService templateService, MailParam param)
        {
            if (param != null)
            {
                this.param = param;
                this.templateService = templateService;

            }
            else
            {
                new Exception("param is error!");
            }
        }

        private string GetBody()
        {
            // The template receives two parameters, userID and userName, both taken from the
            // MailParam.
            TemplateContract contract = new TemplateContract("Invite");
            contract.Parameters.Add("userID", param.UserID.ToString());
            contract.Parameters.Add("userName", param.UserName);

            return templateService.Generate(contract);
        }

        private string GetSuject()
        {
            return "你的好友邀请你加入ONO";
        }

        public MailContract GetMailContract()
        {
            // MailDate is the current time formatted by DateTime.ToString, so the text follows the
            // current culture. Priority is Normal.
            var mailContrat = new MailContract
            {
                Body = GetBody(),
                MailDate = DateTime.Now.ToString(),
                Priority = MailPriority.Normal,
                Subject = GetSuject(),
                FromAddress = AppSettings.FromEmailAddress,
                ToAddress = param.ToAddress
            };
            return mailContrat;
        }
    }
}
