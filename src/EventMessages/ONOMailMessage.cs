/*
 * A DorbeRioMessage subclass that pairs a mail contract with a mail module configuration, so both
 * travel together as one message.
 */
using RenneDor.Dornevik.Core.EventMessages;
using RenneDor.Dornevik.BusinessServices.mail;
using RenneDor.Dornevik.Core.Common;
using RenneDor.Dornevik.MailModule;

namespace RenneDor.Dornevik.BusinessServices.EventMessages
{
    public class ONOMailMessage:DorbeRioMessage
    {
        public MailContract Mail { get; set; }
        public MailModule.MailConfig Config { get; set; }
    }
}
