/*
 * Produces feed text for a removed member by rendering "DeleteMemberTemplate" with that member's
 * id and role name. The account is looked up each time GetFeedContent is called, not when the
 * strategy is built.
 */
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.TemplateEngine;

namespace RenneDor.Dornevik.BusinessServices.feed
{
    public class DeleteMemberFeedStrategy : IFeedStrategy
    {
        private readonly int userID;
        private readonly AccountService accountService;
        private readonly TemplateService templateService;
        public DeleteMemberFeedStrategy(AccountService accountService, TemplateService templateService, int userID)
        {
            this.templateService = templateService;
            this.userID = userID;
            this.accountService=accountService;

        }
        public string GetFeedContent()
        {
            TemplateContract contract = new TemplateContract("DeleteMemberTemplate");
            AccountContract user=accountService.GetAccountByID(userID);
            // When no account matches, the template is still rendered, but with no parameters
            // added.
            if (user != null)
            {
                contract.Parameters.Add("UserID", userID.ToString());
                contract.Parameters.Add("UserName", user.RoleName);
            }
            return templateService.Generate(contract);
        }
    }
}
