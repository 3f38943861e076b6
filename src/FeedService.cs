/*
 * Publishes feed events to a message bus and reads a user's feeds back with their comments
 * attached. Both AddFeed methods take content from the given strategy, pass it through
 * FeedUtility.CheckAndGenerateFeedContent and send a single message stamped with local time; one
 * form also carries a list of other user IDs. Each Find method loads feed entities from the
 * repository, converts them to FeedContract and passes the list to AddCommentsToFeed, which
 * attaches top-level comments and then each comment's replies. The dependencies are set only by
 * the full constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenneDor.Dornevik.DataProvider;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.BusinessServices.feed;
using RenneDor.Dornevik.BusinessServices.Extensions;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider.Enumeration;
using RenneDor.Dornevik.Core.EventMessages;

namespace RenneDor.Dornevik.BusinessServices
{
    public class FeedService : CommentableService
    {
        private readonly IFeedRepository feedRepository;
        private readonly IFriendRepository friendRepository;
        private readonly IOrgRepository orgRepository;
        private readonly IBlogRepository blogRepository;
        private readonly MessageBus bus;
        private readonly ISharedRepository shareRepository;
        /// <summary>
        /// Leaves all six fields null, so the methods below that use a repository or the bus need
        /// the other constructor.
        /// </summary>
        public FeedService() { }

        public FeedService(IFriendRepository friendRepository, IFeedRepository feedRepository, ICommentRepository commentRepository, IOrgRepository orgRepository, IBlogRepository blogRepository, MessageBus bus, ISharedRepository shareRepository)
            : base(commentRepository)
        {
            this.friendRepository = friendRepository;
            this.feedRepository = feedRepository;
            this.orgRepository = orgRepository;
            this.blogRepository = blogRepository;
            this.bus = bus;
            this.shareRepository = shareRepository;
        }


        /// <summary>
        /// No feed is stored here: the only effect is the AddFeedToOthersMessage, whose OtherIds is
        /// the friendIDs list passed in.
        /// </summary>
        public void AddFeed(int currentUserId, String currentUserTrueName, int cid, List<int> friendIDs, FeedType type, IFeedStrategy feedStrategy)
        {
            bus.Send(new EventMessages.AddFeedToOthersMessage{
                UserId=currentUserId,
                UserName=currentUserTrueName ,
                CId=cid,
                OtherIds=friendIDs,
                Type=type,
                Content=FeedUtility.CheckAndGenerateFeedContent(feedStrategy.GetFeedContent()),
                Time=DateTime.Now
            });
        }

        /// <summary>
        /// Same as the overload above but without recipients, so an AddFeedMessage is sent instead.
        /// </summary>
        public virtual void AddFeed(int currentUserId, String currentUserTrueName, int cid, FeedType type, IFeedStrategy feedStrategy)
        {
            bus.Send(new EventMessages.AddFeedMessage{
                UserId=currentUserId,
                UserName=currentUserTrueName ,
                CId=cid,
                Type=type,
                Content=FeedUtility.CheckAndGenerateFeedContent(feedStrategy.GetFeedContent()),
                Time=DateTime.Now
            });
        }

        public virtual IList<FeedContract> FindAllFeeds(int userID)
        {
            // ToList runs the repository query once before conversion, and the contracts keep the
            // repository's order.
            var r = feedRepository.FindAllFeeds(userID).ToList().ConvertAll(f => f.ToFeedContract());
            return AddCommentsToFeed(r);
        }

        public virtual IList<FeedContract> FindAllFeeds(int userID, int startIndex, int count)
        {
            // startIndex and count go to the repository unchanged, so their paging meaning is the
            // repository's.
            var r = feedRepository.FindAllFeeds(userID, startIndex, count).ToList().ConvertAll(f => f.ToFeedContract());
            return AddCommentsToFeed(r);
        }

        public IList<FeedContract> FindFeeds(int userID, FeedCategory category)
        {
            // The category is sent to the repository as its underlying integer value.
            var r = feedRepository.FindFeeds(userID, (int)category).ToList().ConvertAll(f => f.ToFeedContract());
            return AddCommentsToFeed(r);
        }

        public IList<FeedContract> FindFeeds(int userID, FeedCategory category, int startIndex, int count)
        {
            var r = feedRepository.FindFeeds(userID, (int)category, startIndex, count).ToList().ConvertAll(f => f.ToFeedContract());
            return AddCommentsToFeed(r);
        }

        public virtual IList<FeedContract> FindHimSelfFeeds(int userID, int startIndex, int count)
        {
            var r = feedRepository.FindHimSelfFeeds(userID, startIndex, count).ToList().ConvertAll(f => f.ToFeedContract());
            return AddCommentsToFeed(r);
        }



        /// <summary>
        /// The cast to IEnumerable makes the call bind to the private void overload; without it,
        /// the call would pick this List overload again and recurse forever. Replies are then
        /// fetched with one repository call per comment, keyed by the comment's ID and the name of
        /// CommentType.Reply. The same list instance is returned, now filled in.
        /// </summary>
        private IList<FeedContract> AddCommentsToFeed(List<FeedContract> feeds)
        {
            AddCommentsToFeed((IEnumerable<FeedContract>)feeds);
            foreach (FeedContract f in feeds)
            {
                foreach (CommentContract ff in f.CommentContracts)
                {
                    ff.CommentReply = commentRepository.GetComments(ff.ID, CommentType.Reply.ToString());
                }
            }
            return feeds;
        }
        private void AddCommentsToFeed(IEnumerable<FeedContract> feeds)
        {
            foreach (var feed in feeds)
            {
                // Event feeds look up comments by their own feed Id, and every other type uses
                // CId. For example, a non-event feed with CId 42 gets the comments stored for 42,
                // typed by ToCommentType of its feed type.
                if (feed.Type.Equals(FeedType.Event))
                    feed.AddComments(FindComments(feed.Id, feed.Type.ToCommentType()));
                else
                    feed.AddComments(FindComments(feed.CId, feed.Type.ToCommentType()));
            }
        }

        /// <summary>
        /// The repository's boolean result is passed back unchanged.
        /// </summary>
        public bool DeleteFeedById(int feedID)
        {
            return feedRepository.DeleteFeedById(feedID);
        }
        
    }
}
