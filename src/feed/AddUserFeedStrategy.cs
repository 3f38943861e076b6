/*
 * Feed strategy for a new user: fills AddUserFeedTemplate with the user's ID and role name and
 * renders it through TemplateService.
 */
using RenneDor.Dornevik.TemplateEngine;

namespace RenneDor.Dornevik.BusinessServices.feed
{
    class AddUserFeedStrategy:IFeedStrategy
    {
        private readonly int userID;
        private readonly AccountService accountService;
        private readonly TemplateService templateService;

        public AddUserFeedStrategy(AccountService accountService, TemplateService templateService,int userID)
        {
            this.templateService = templateService;
            this.userID = userID;
            this.accountService = accountService;
        }
        public string GetFeedContent()
        {
            TemplateContract template = new TemplateContract("AddUserFeedTemplate");
            var account = accountService.GetAccountByID(userID);
            // When no account matches userID, the template is rendered with no parameters at all
            // rather than failing.
            if (account != null)
            {
                template.Parameters.Add("UserID", userID.ToString());
                template.Parameters.Add("UserName", account.RoleName);
            }

            return templateService.Generate(template);
        }
     
    }
}
