using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class FriendRepository : Repository, IFriendRepository
    {
        public void AddFriendship(Friendship friendship)
        {
            throw new NotImplementedException();
        }

        public bool Exist(int userId, int friendId)
        {
            throw new NotImplementedException();
        }

        public int GetFriendsCount(int userId)
        {
            throw new NotImplementedException();
        }

        public int GetFriendsCountByFriendName(int userId, string friendName)
        {
            throw new NotImplementedException();
        }

        public List<Friendship> GetFriends(int userId, string keyword)
        {
            throw new NotImplementedException();
        }

        public List<Friendship> GetFriends(int userId)
        {
            throw new NotImplementedException();
        }

        public List<Friendship> GetFriends(int userId, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public List<Friendship> GetFriendsByFriendNameAndUserId(int userId, string friendName, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public bool IsFriend(int userId, int friendId)
        {
            throw new NotImplementedException();
        }

        public void Delete(int userId, int friendId)
        {
            throw new NotImplementedException();
        }

        public void Through(int userId, int friendId, string note)
        {
            throw new NotImplementedException();
        }
    }
}
