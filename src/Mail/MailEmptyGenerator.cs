/*
 * An IMailGenerator that produces nothing: subject and body are empty strings and GetMailContract
 * returns null, so any caller must handle a null contract.
 */
using RenneDor.Dornevik.BusinessServices.mail;
using RenneDor.Dornevik.Core.EventMessages;
using RenneDor.Dornevik.DataProvider;
using RenneDor.Dornevik.Core.Security;
using RenneDor.Dornevik.TemplateEngine;
using System.Net.Mail;
using RenneDor.Dornevik.Core.Common;

namespace RenneDor.Dornevik.BusinessServices.Mail
{
    public class MailEmptyGenerator : IMailGenerator
    {
        public string GetSubject()
        {
            return string.Empty;
        }

        public string GetBody()
        {
            return string.Empty;
        }
        public MailContract GetMailContract()
        {
            return null;
        }

    }
}
