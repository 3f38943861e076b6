/*
 * Builds the feed text for a user joining an org. It looks up the acting account, fills a
 * JoinOrgFeedTemplate with user and org values, and has TemplateService render the string.
 */
using RenneDor.Dornevik.BusinessServices;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.TemplateEngine;

namespace RenneDor.Dornevik.BusinessServices.feed
{
    public class JoinOrgFeedStrategy : IFeedStrategy
    {
        private readonly AccountService accountService;
        private readonly TemplateService templateService;
        private readonly int fromUserId;
        private readonly Org org;

        public JoinOrgFeedStrategy(AccountService accountService, TemplateService templateService, int fromUserId, Org org)
        {
            this.accountService = accountService;
            this.templateService = templateService;
            this.fromUserId = fromUserId;
            this.org = org;
        }

        #region IFeedStrategy Members

        public string GetFeedContent()
        {
            // The account is looked up on each call, and a null result would throw on the ID read
            // below.
            var fromAccount = accountService.GetAccountByID(fromUserId);
            var template = new TemplateContract("JoinOrgFeedTemplate");
            template.Parameters.Add("FromUserID", fromAccount.ID.ToString());
            template.Parameters.Add("FromUserName", fromAccount.RoleName);

            // With no org, the template receives only the two user parameters.
            if (org != null)
            {
                template.Parameters.Add("orgID", org.ID.ToString());
                template.Parameters.Add("orgName", org.Name);
            }
            return templateService.Generate(template);
        }
    }
    #endregion
}
