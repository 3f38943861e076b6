/*
 * Feed strategy for a new friendship: produces the feed text by filling AddFriendFeedTemplate with
 * both users' IDs and role names, then rendering it through TemplateService.
 */
using RenneDor.Dornevik.TemplateEngine;

namespace RenneDor.Dornevik.BusinessServices.feed
{
    public class AddFriendFeedStrategy:IFeedStrategy
    {
        private readonly AccountService accountService;
        private readonly TemplateService templateService;
        private readonly int fromUserId;
        private readonly int userId;

        public AddFriendFeedStrategy(AccountService accountService, TemplateService templateService,int fromUserId,int userId)
        {
            this.accountService = accountService;
            this.templateService = templateService;
            this.fromUserId = fromUserId;
            this.userId = userId;
        }

        public string GetFeedContent()
        {
            // Both accounts are fetched anew on each call and their fields are read directly, so
            // both IDs must belong to existing accounts.
            var fromUser = accountService.GetAccountByID(fromUserId);
            var user = accountService.GetAccountByID(userId);
            TemplateContract template = new TemplateContract("AddFriendFeedTemplate");
            template.Parameters.Add("FromUserID", fromUser.ID.ToString());
            template.Parameters.Add("FromUserName", fromUser.RoleName);
            template.Parameters.Add("UserID", user.ID.ToString());
            template.Parameters.Add("UserName", user.RoleName);
            return templateService.Generate(template);
        }
    }
}
