/*
 * Builds the feed text for a share. It looks up the acting account, fills an AddSharedFeedTemplate
 * with user and share values, and has TemplateService render the result.
 */
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.BusinessServices;
using RenneDor.Dornevik.TemplateEngine;

namespace RenneDor.Dornevik.BusinessServices.feed
{
    public class SharedFeedStrategy : IFeedStrategy
    {
        private readonly AccountService accountService;
        private readonly TemplateService templateService;
        private readonly int fromUserId;
        private readonly Shared share;

        public SharedFeedStrategy(AccountService accountService, TemplateService templateService, int fromUserId, Shared share)
        {
            this.accountService = accountService;
            this.templateService = templateService;
            this.fromUserId = fromUserId;
            this.share = share;
        }

        #region IFeedStrategy Members

        public string GetFeedContent()
        {
            // The account is looked up on each call, so the name shown is its current RoleName; a
            // missing account throws on fromAccount.ID.
            var fromAccount = accountService.GetAccountByID(fromUserId);
            var template = new TemplateContract("AddSharedFeedTemplate");
            template.Parameters.Add("FromUserID", fromAccount.ID.ToString());
            template.Parameters.Add("FromUserName", fromAccount.RoleName);

            if (share != null)
            {
                template.Parameters.Add("ShareId", share.ID.ToString());
                template.Parameters.Add("Title", share.Title);
                // The same share.Content feeds two parameters: Image goes through
                // FeedUtility.DisplayFeedContent with the share ID and FeedType.Share, and Content
                // goes through StringUtils.StringFormat.
                template.Parameters.Add("Image", FeedUtility.DisplayFeedContent(share.Content, share.ID, BusinessObjects.Enumeration.FeedType.Share));
                template.Parameters.Add("Content", Core.Web.Utils.StringUtils.StringFormat(share.Content));
            }

            return templateService.Generate(template);
        }

        #endregion
    }
}
