using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class SharedRepository : Repository, ISharedRepository
    {
        public Shared AddShared(int fromUserId, string fromUserName, int firstUserId, string firstUserName, int sourceId, int type, string title, string content, DateTime sharedDate)
        {
            throw new NotImplementedException();
        }

        public bool DeleteShared(int id)
        {
            throw new NotImplementedException();
        }

        public List<Shared> GetFriendShareds(int userId, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int GetFriendSharedsCount(int userId)
        {
            throw new NotImplementedException();
        }

        public int GetSharedCount(int sourceId, int type)
        {
            throw new NotImplementedException();
        }

        public Shared GetSharedInfo(int shareId)
        {
            throw new NotImplementedException();
        }

        public List<Shared> GetUserShareds(int userId, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int GetUserSharedsCount(int userId)
        {
            throw new NotImplementedException();
        }
    }
}
