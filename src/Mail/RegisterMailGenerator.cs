using RenneDor.Dornevik.TemplateEngine;
using RenneDor.Dornevik.BusinessServices.mail;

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
    }
}
