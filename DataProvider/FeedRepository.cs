using System;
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
                feed.ID = db.ExecuteScalar<int>(
                    "insert into Feed (UserId, FromUserId, FromUserTrueName, CId, Content, Type, Category, CreateDate) " +
                    "values (@UserId, @FromUserId, @FromUserTrueName, @CId, @Content, @Type, @Category, @CreateDate) returning ID",
                    feed);
            }
        }

        public IEnumerable<Feed> FindAllFeeds(int userId)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<Feed> FindAllFeeds(int userId, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<Feed> FindFeeds(int userId, int category)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<Feed> FindFeeds(int userId, int category, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<Feed> FindHimSelfFeeds(int userId, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public bool DeleteFeedById(int feedId)
        {
            throw new NotImplementedException();
        }
    }
}
