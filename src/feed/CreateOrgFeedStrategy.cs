/*
 * Renders the feed text announcing that a user created an org. It holds the acting user's id and
 * the org until GetFeedContent asks the account service and template service for the result.
 */
namespace RenneDor.Dornevik.BusinessServices.feed
{
	using RenneDor.Dornevik.DataEntities;
	using RenneDor.Dornevik.TemplateEngine;

	public class CreateOrgFeedStrategy : IFeedStrategy
	{
		private readonly AccountService accountService;
		private readonly TemplateService templateService;
        private readonly int fromUserId;
        private readonly Org org;

		public CreateOrgFeedStrategy(
			AccountService accountService,
			TemplateService templateService,
            int fromUserId,
            Org org)
        {
			this.accountService = accountService;
			this.templateService = templateService;
            this.fromUserId = fromUserId;
            this.org = org;
		}

		public string GetFeedContent()
		{
			// The account is fetched on every call, so the text uses the role name that is current
			// at render time.
			var user = this.accountService.GetAccountByID(this.fromUserId);

			var template = new TemplateContract("CreateOrgFeedTemplate");
			template.Parameters.Add("FromUserID", user.ID.ToString());
			template.Parameters.Add("FromUserName", user.RoleName);
			// With a null org, the template receives no orgID or orgName parameters.
			if (org != null)
			{
				template.Parameters.Add("orgID", this.org.ID.ToString());
				template.Parameters.Add("orgName", this.org.Name);
			}

			return this.templateService.Generate(template);
		}
	}
}
