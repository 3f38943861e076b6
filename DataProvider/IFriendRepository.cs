using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 好友关系 (Friendship) 数据访问。Friend lists hold the user's confirmed friendships, each with FriendUser filled (a full User).
    /// </summary>
    public interface IFriendRepository
    {
        /// <summary>Stores the friendship row (a request while IsConfirmed is false).</summary>
        void AddFriendship(Friendship friendship);

        /// <summary>True when a friendship row from userId to friendId exists, confirmed or not.</summary>
        bool Exist(int userId, int friendId);

        /// <summary>Number of the user's confirmed friends.</summary>
        int GetFriendsCount(int userId);

        /// <summary>Counts exactly the friends that GetFriendsByFriendNameAndUserId lists.</summary>
        int GetFriendsCountByFriendName(int userId, string friendName);

        /// <summary>The user's confirmed friends whose name (TrueName) contains keyword.</summary>
        List<Friendship> GetFriends(int userId, string keyword);

        List<Friendship> GetFriends(int userId);

        List<Friendship> GetFriends(int userId, int startIndex, int count);

        /// <summary>The user's confirmed friends whose name (TrueName) contains friendName, paged by startIndex and count.</summary>
        List<Friendship> GetFriendsByFriendNameAndUserId(int userId, string friendName, int startIndex, int count);

        /// <summary>True when the two users are confirmed friends.</summary>
        bool IsFriend(int userId, int friendId);

        void Delete(int userId, int friendId);

        /// <summary>Confirms the request between the two users (IsConfirmed, ConfirmDate = now, Note), so that each is then the other's confirmed friend.</summary>
        void Through(int userId, int friendId, string note);
    }
}
