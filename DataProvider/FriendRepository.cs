/*
 * Keeps friendships as one-way Friendship rows from UserId to FriendId with an IsConfirmed flag;
 * once Through has run, both directions exist and are confirmed. Counts, lists and IsFriend read
 * confirmed rows from the user's side, while Exist also sees pending ones. Friends loads the rows
 * and then fills FriendUser for all of them with one Users call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class FriendRepository : Repository, IFriendRepository
    {
        public void AddFriendship(Friendship friendship)
        {
            Insert(friendship);
        }

        public bool Exist(int userId, int friendId)
        {
            // No IsConfirmed check: an unconfirmed row also makes this true, while IsFriend tests
            // for a confirmed one.
            return Scalar<bool>("select exists(select 1 from Friendship where UserId = @userId and FriendId = @friendId)", new { userId, friendId });
        }

        public int GetFriendsCount(int userId)
        {
            return Scalar<int>("select count(*) from Friendship where UserId = @userId and IsConfirmed", new { userId });
        }

        public int GetFriendsCountByFriendName(int userId, string friendName)
        {
            // Substring match on TrueName; LIKE in PostgreSQL compares with case.
            return Scalar<int>("select count(*) from Friendship f join Users u on u.ID = f.FriendId where f.UserId = @userId and f.IsConfirmed and u.TrueName like '%' || @friendName || '%'", new { userId, friendName });
        }

        public List<Friendship> GetFriends(int userId, string keyword)
        {
            return Friends("and u.TrueName like '%' || @keyword || '%' order by f.ConfirmDate desc", new { userId, keyword });
        }

        public List<Friendship> GetFriends(int userId)
        {
            return Friends("order by f.ConfirmDate desc", new { userId });
        }

        public List<Friendship> GetFriends(int userId, int startIndex, int count)
        {
            return Friends("order by f.ConfirmDate desc offset @startIndex limit @count", new { userId, startIndex, count });
        }

        public List<Friendship> GetFriendsByFriendNameAndUserId(int userId, string friendName, int startIndex, int count)
        {
            return Friends("and u.TrueName like '%' || @friendName || '%' order by f.ConfirmDate desc offset @startIndex limit @count", new { userId, friendName, startIndex, count });
        }

        public bool IsFriend(int userId, int friendId)
        {
            return Scalar<bool>("select exists(select 1 from Friendship where UserId = @userId and FriendId = @friendId and IsConfirmed)", new { userId, friendId });
        }

        public void Delete(int userId, int friendId)
        {
            // Removes both directions, so neither user keeps a row, whether confirmed or pending.
            Execute("delete from Friendship where (UserId = @userId and FriendId = @friendId) or (UserId = @friendId and FriendId = @userId)", new { userId, friendId });
        }

        public void Through(int userId, int friendId, string note)
        {
            // Three statements in one batch. The first confirms whichever direction already
            // exists, then each insert adds a missing direction as confirmed. Example: a pending
            // row from user 3 to user 7, then Through(7, 3, note): the update confirms 3→7, the
            // first insert finds 3→7 and skips, and the second adds 7→3.
            Execute("update Friendship set IsConfirmed = true, ConfirmDate = now(), Note = @note where (UserId = @userId and FriendId = @friendId) or (UserId = @friendId and FriendId = @userId);" +
                    "insert into Friendship (UserId, FriendId, Note, IsConfirmed, CreateDate, ConfirmDate) select @friendId, @userId, @note, true, now(), now() " +
                    "where not exists(select 1 from Friendship where UserId = @friendId and FriendId = @userId);" +
                    "insert into Friendship (UserId, FriendId, Note, IsConfirmed, CreateDate, ConfirmDate) select @userId, @friendId, @note, true, now(), now() " +
                    "where not exists(select 1 from Friendship where UserId = @userId and FriendId = @friendId)", new { userId, friendId, note });
        }

        /// <summary>The user's confirmed friendships, each with FriendUser filled.</summary>
        private List<Friendship> Friends(string filter, object param)
        {
            // filter is appended after the fixed conditions, so it must start with "and" or "order
            // by"; the join keeps only friends that have a Users row.
            var friends = Query<Friendship>("select f.* from Friendship f join Users u on u.ID = f.FriendId where f.UserId = @userId and f.IsConfirmed " + filter, param);
            // One Users call covers all friend IDs instead of one call per friendship.
            var users = Users("where u.ID = any(@ids)", new { ids = friends.Select(f => f.FriendId).ToArray() });
            foreach (var friend in friends)
            {
                // First throws InvalidOperationException when Users returns no row for a FriendId.
                friend.FriendUser = users.First(u => u.ID == friend.FriendId);
            }
            return friends;
        }
    }
}
