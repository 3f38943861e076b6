using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class MoodRepository : Repository, IMoodRepository
    {
        public void DeleteUserStatus(int moodId)
        {
            throw new NotImplementedException();
        }

        public List<UserStatus> GetAllByUserId(int userId, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int GetAllByUserIdCount(int userId)
        {
            throw new NotImplementedException();
        }

        public UserStatus GetStatusById(int statusId)
        {
            throw new NotImplementedException();
        }
    }
}
