/*
 * Stores Feed rows and reads a user's news feed. One event, identified by FromUserId, Type, CId
 * and CreateDate, can sit in several users' lists as separate rows. The Mine query merges the
 * user's list with the lists of confirmed friends and keeps each event once, and the readers wrap
 * it as subquery f to add a category filter, the order and a page.
 */
using System.Collections.Generic;
using Dapper;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class FeedRepository : Repository, IFeedRepository
    {
        public void AddFeed(Feed feed)
        {
            using (var db = Open())
            {
                // Opens its own connection and uses "returning ID", so the new key comes back from
                // the same insert and is written onto feed.
                feed.ID = db.ExecuteScalar<int>(
                    "insert into Feed (UserId, FromUserId, FromUserTrueName, CId, Content, Type, Category, CreateDate) " +
                    "values (@UserId, @FromUserId, @FromUserTrueName, @CId, @Content, @Type, @Category, @CreateDate) returning ID",
                    feed);
            }
        }

        public IEnumerable<Feed> FindAllFeeds(int userId)
        {
            // distinct on keeps the first row of each event under Mine's inner order. UserId <>
            // @userId is false for the user's own row and false sorts first, so the own copy wins,
            // then the lowest ID. For example, an event in user 1's list and in friend 2's list
            // comes back once, as user 1's row. The outer order by then re-sorts by date.
            return Query<Feed>(Mine + " order by CreateDate desc, ID desc", new { userId });
        }

        public IEnumerable<Feed> FindAllFeeds(int userId, int startIndex, int count)
        {
            return Query<Feed>(Mine + " order by CreateDate desc, ID desc offset @startIndex limit @count", new { userId, startIndex, count });
        }

        public IEnumerable<Feed> FindFeeds(int userId, int category)
        {
            // The where follows the subquery alias f, so the category filter runs after duplicates
            // are merged.
            return Query<Feed>(Mine + " where Category = @category order by CreateDate desc, ID desc", new { userId, category });
        }

        public IEnumerable<Feed> FindFeeds(int userId, int category, int startIndex, int count)
        {
            return Query<Feed>(Mine + " where Category = @category order by CreateDate desc, ID desc offset @startIndex limit @count", new { userId, category, startIndex, count });
        }

        public IEnumerable<Feed> FindHimSelfFeeds(int userId, int startIndex, int count)
        {
            // Reads only the user's own list, and only the entries the user produced; friends'
            // lists are not read.
            return Query<Feed>("select * from Feed where UserId = @userId and FromUserId = @userId order by CreateDate desc, ID desc offset @startIndex limit @count", new { userId, startIndex, count });
        }

        public bool DeleteFeedById(int feedId)
        {
            return Execute("delete from Feed where ID = @feedId", new { feedId }) > 0;
        }

        /// <summary>The rows in the user's list and in the lists of the user's confirmed friends, each feed
        /// (FromUserId, Type, CId, CreateDate) once, the user's own copy first.</summary>
        private const string Mine = "select * from (select distinct on (FromUserId, Type, CId, CreateDate) * from Feed " +
            "where (UserId = @userId or UserId in (select FriendId from Friendship where UserId = @userId and IsConfirmed)) " +
            "order by FromUserId, Type, CId, CreateDate, UserId <> @userId, ID) f";
    }
}
