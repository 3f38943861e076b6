using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 动态 (Feed) 数据访问。UserId is whose list a row shows in, FromUserId who acted. Lists are newest first (CreateDate).
    /// </summary>
    public interface IFeedRepository
    {
        /// <summary>Stores one Feed row (the AddFeedMessage handler stores one for the acting user and one for each of OtherIds).</summary>
        void AddFeed(Feed feed);

        /// <summary>The user's rows and those of the user's confirmed friends, each feed once (the user's own copy first), newest first.</summary>
        IEnumerable<Feed> FindAllFeeds(int userId);

        /// <summary>As FindAllFeeds(userId), paged by startIndex and count.</summary>
        IEnumerable<Feed> FindAllFeeds(int userId, int startIndex, int count);

        /// <summary>As FindAllFeeds, only rows of this Category (FeedCategory number).</summary>
        IEnumerable<Feed> FindFeeds(int userId, int category);

        /// <summary>As FindAllFeeds, only rows of this Category (FeedCategory number), paged by startIndex and count.</summary>
        IEnumerable<Feed> FindFeeds(int userId, int category, int startIndex, int count);

        /// <summary>The rows the user acted in, once each: those of the user's own list (UserId = FromUserId = userId), newest first, paged by startIndex and count.</summary>
        IEnumerable<Feed> FindHimSelfFeeds(int userId, int startIndex, int count);

        bool DeleteFeedById(int feedId);
    }
}
