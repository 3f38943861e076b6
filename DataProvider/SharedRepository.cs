/*
 * Creates, deletes, counts and pages shared items, either those one user shared or those shared by
 * the user's friends. Each count method uses the same filter as its page method.
 */
using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class SharedRepository : Repository, ISharedRepository
    {
        /// <summary>
        /// A share belongs to the feed when its FromUserId is the FriendId of a confirmed
        /// Friendship row whose UserId is the reader.
        /// </summary>
        private const string OfFriends = "from Shared s join Friendship f on f.FriendId = s.FromUserId where f.UserId = @userId and f.IsConfirmed";

        public Shared AddShared(int fromUserId, string fromUserName, int firstUserId, string firstUserName, int sourceId, int type, string title, string content, DateTime sharedDate)
        {
            var shared = new Shared { FromUserId = fromUserId, FromUserName = fromUserName, FirstUserId = firstUserId, FirstUserName = firstUserName, SourceId = sourceId, Type = type, Title = title, Content = content, SharedDate = sharedDate };
            // The new entity's ID is zero, so the database assigns it and Insert writes it back
            // before the entity is returned.
            Insert(shared);
            return shared;
        }

        public bool DeleteShared(int id)
        {
            return Execute("delete from Shared where ID = @id", new { id }) > 0;
        }

        public List<Shared> GetFriendShareds(int userId, int startIndex, int count)
        {
            // Newest first, with ID deciding between equal dates so items do not move across
            // pages; offset skips startIndex rows and limit returns at most count.
            return Query<Shared>("select s.* " + OfFriends + " order by s.SharedDate desc, s.ID desc offset @startIndex limit @count", new { userId, startIndex, count });
        }

        public int GetFriendSharedsCount(int userId)
        {
            return Scalar<int>("select count(*) " + OfFriends, new { userId });
        }

        public int GetSharedCount(int sourceId, int type)
        {
            return Scalar<int>("select count(*) from Shared where SourceId = @sourceId and Type = @type", new { sourceId, type });
        }

        public Shared GetSharedInfo(int shareId)
        {
            // Null when no row has that id.
            return Single<Shared>("select * from Shared where ID = @shareId", new { shareId });
        }

        public List<Shared> GetUserShareds(int userId, int startIndex, int count)
        {
            return Query<Shared>("select * from Shared where FromUserId = @userId order by SharedDate desc, ID desc offset @startIndex limit @count", new { userId, startIndex, count });
        }

        public int GetUserSharedsCount(int userId)
        {
            return Scalar<int>("select count(*) from Shared where FromUserId = @userId", new { userId });
        }
    }
}
