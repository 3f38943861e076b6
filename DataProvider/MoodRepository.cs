/*
 * Deletes, pages, counts and reads single moods of the UserStatus table.
 */
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class MoodRepository : Repository, IMoodRepository
    {
        public void DeleteUserStatus(int moodId)
        {
            // Deletes by id alone, whichever user the mood belongs to.
            Execute("delete from UserStatus where ID = @moodId", new { moodId });
        }

        public List<UserStatus> GetAllByUserId(int userId, int startIndex, int count)
        {
            // ID desc orders moods with the same UpdateTime so paging stays stable; startIndex 20,
            // count 10 yields the 21st to 30th newest.
            return Query<UserStatus>("select * from UserStatus where UserId = @userId order by UpdateTime desc, ID desc offset @startIndex limit @count", new { userId, startIndex, count });
        }

        public int GetAllByUserIdCount(int userId)
        {
            return Scalar<int>("select count(*) from UserStatus where UserId = @userId", new { userId });
        }

        public UserStatus GetStatusById(int statusId)
        {
            return Single<UserStatus>("select * from UserStatus where ID = @statusId", new { statusId });
        }
    }
}
