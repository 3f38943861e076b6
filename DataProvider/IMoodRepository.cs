using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 心情（UserStatus）的数据访问
    /// </summary>
    public interface IMoodRepository
    {
        void DeleteUserStatus(int moodId);

        /// <summary>The moods of the user, newest first (UpdateTime), paged by startIndex and count.</summary>
        List<UserStatus> GetAllByUserId(int userId, int startIndex, int count);

        /// <summary>Counts all moods of the user (the filter of GetAllByUserId).</summary>
        int GetAllByUserIdCount(int userId);

        UserStatus GetStatusById(int statusId);
    }
}
