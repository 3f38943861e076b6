/*
 * Picks the mail generator for a MailParam by its Category, handing each one the shared
 * TemplateService and the same param object.
 */
using RenneDor.Dornevik.TemplateEngine;
using RenneDor.Dornevik.BusinessServices.mail;
namespace RenneDor.Dornevik.BusinessServices.Mail
{
    public class MailGeneratorFactory
    {
        private readonly TemplateService templateService;

        public MailGeneratorFactory(TemplateService templateService)
        {
            this.templateService = templateService;
        }

        /// <summary>
        /// Builds a new generator on every call; nothing is cached between calls.
        /// </summary>
        public IMailGenerator Create(MailParam param)
        {
            var category = param.Category;
            // Five categories map to dedicated generators; a category not listed here gets a
            // MailEmptyGenerator, which takes neither the template service nor the param.
            switch (category)
            {
                case MailCategory.Invite:
                    return new InviteMailGenerator(templateService,param);
                   
                case MailCategory.Register:
                    return new RegisterMailGenerator(templateService, param);
                       
                case MailCategory.RegisterSuccess:
                    return new RegisterSuccessGenerator(templateService, param);
                      
                case MailCategory.ResetPassword:
                   return new ResetMailGenerator(templateService, param);
                       
                case MailCategory.FindPassword:
                   return new FindPasswordGenerator(templateService, param);
                       
                default:
                    return new MailEmptyGenerator();
            }
        }
    }
}
