/*
 * Picks a feed strategy object for a feed type. Each strategy is given the account and template
 * services plus the FeedParam fields that type reads. FeedParam holds optional values, and callers
 * fill only what the chosen strategy needs. For example, FriendService.Through sets just
 * FromUserID and UserID for JoinFriend.
 */
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.TemplateEngine;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.BusinessServices.feed
{
    public class FeedStrategyFactory
    {

        private readonly AccountService accountService;
        private readonly TemplateService templateService;

        public FeedStrategyFactory()
        { }

        public FeedStrategyFactory(AccountService accountService, TemplateService templateService)
        {
            this.accountService = accountService;
            this.templateService = templateService;
        }

        /// <summary>
        /// Types without a case, including Published, fall back to a plain text strategy over
        /// feedParam.Text, so an unlisted type gives a text-only feed rather than an error. AddUser
        /// and DeleteMember use only UserID, and AddMood uses only the text. A field the caller
        /// left unset reaches the strategy as its default value.
        /// </summary>
        public virtual IFeedStrategy create(FeedType feedType, FeedParam feedParam)
        {

            switch (feedType)
            {
                case FeedType.AddMood:
                    return new AddMoodFeedStrategy(feedParam.Text, templateService);
                case FeedType.JoinFriend:
                    return new AddFriendFeedStrategy(accountService, templateService, feedParam.FromUserID, feedParam.UserID);
                case FeedType.AddRecommendBlog:
                    return new AddBlogFeedStrategy(accountService, templateService, feedParam.FromUserID, feedParam.blog);
                case FeedType.AddGame:
                    return new AddGameFeedStrategy(accountService, templateService, feedParam.FromUserID, feedParam.game);
                case FeedType.CreateOrganization:
                    return new CreateOrgFeedStrategy(accountService, templateService, feedParam.FromUserID, feedParam.org);
                case FeedType.JoinOrganization:
                    return new JoinOrgFeedStrategy(accountService, templateService, feedParam.FromUserID, feedParam.org);
                case FeedType.AddUser:
                    return new AddUserFeedStrategy(accountService, templateService, feedParam.UserID);
                case FeedType.DeleteMember:
                    return new DeleteMemberFeedStrategy(accountService, templateService, feedParam.UserID);
                case FeedType.PublishMessage:
                    return new PublishMessageFeedStrategy(accountService, templateService, feedParam.FromUserID, feedParam.messageBoard);
                case FeedType.Shared:
                    return new SharedFeedStrategy(accountService, templateService, feedParam.FromUserID, feedParam.shared);
                default:
                    return new TextFeedStrategy(feedParam.Text);

            }
        }

    }
}
