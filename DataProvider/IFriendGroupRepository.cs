using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 好友分组 (FriendGroup) 数据访问: the groups Register stores for each user.
    /// </summary>
    public interface IFriendGroupRepository
    {
        /// <summary>The user's friend groups, by id.</summary>
        List<FriendGroup> GetGroupsByUserId(int userId);

        /// <summary>Stores the group and sets its ID.</summary>
        void InsertGroup(FriendGroup group);

        /// <summary>Renames the group with group's ID to group's GroupName.</summary>
        void UpdateGroup(FriendGroup group);

        void DeleteGroup(int id);
    }
}
