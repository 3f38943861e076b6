/*
 * Builds the password-reset email. Subject and body come from named templates, and GetMailContract
 * packs them, together with sender and recipient addresses, into one mail contract.
 */
namespace RenneDor.Dornevik.BusinessServices.Mail
{
	using System;
    using RenneDor.Dornevik.TemplateEngine;

	public class ResetMailGenerator : IMailGenerator
	{
		private readonly TemplateService templateService;
		private readonly MailParam param;
        
        public ResetMailGenerator(TemplateService templateService, MailParam mailParam)
		{
			this.templateService = templateService;
			this.param = mailParam;
		}

		public string GetSubject()
		{
			var template = new TemplateContract("ResetPasswordSubjectTemplate");
			return this.templateService.Generate(template);
		}

		public string GetBody()
		{
			var template = new TemplateContract("ResetPasswordTemplate");
			template.Parameters.Add("Name", this.param.UserName);
			template.Parameters.Add("Password", this.param.Password);
			// SiteUrl is joined by plain concatenation, so it needs a trailing slash for
			// "Account/ResetPassword/" to form a correct path.
			template.Parameters.Add("URL", string.Format("{0}Account/ResetPassword/", Core.Common.AppSettings.SiteUrl));
			template.Parameters.Add("MailDate", DateTime.Now.ToString());

			return this.templateService.Generate(template);
		}
        public RenneDor.Dornevik.BusinessServices.mail.MailContract GetMailContract()
        {
            // Each call renders the subject and body again. MailDate here is read separately from
            // the one inside the body, so the two can differ by the time rendering takes.
            return new BusinessServices.mail.MailContract
            {
                FromAddress = Core.Common.AppSettings.FromEmailAddress,
                ToAddress=param.ToAddress, 
                Subject = GetSubject(),
                Body = GetBody(),
                MailDate = DateTime.Now.ToString()
            };
        }
		
	}
}
