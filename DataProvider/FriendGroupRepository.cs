/*
 * Lists a user's friend groups in ID order, inserts a group, renames one, or deletes one by ID.
 */
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class FriendGroupRepository : Repository, IFriendGroupRepository
    {
        public List<FriendGroup> GetGroupsByUserId(int userId)
        {
            return Query<FriendGroup>("select * from FriendGroup where UserId = @userId order by ID", new { userId });
        }

        public void InsertGroup(FriendGroup group)
        {
            Insert(group);
        }

        public void UpdateGroup(FriendGroup group)
        {
            // Binds @GroupName and @ID from the group's own properties; only the name changes.
            Execute("update FriendGroup set GroupName = @GroupName where ID = @ID", group);
        }

        public void DeleteGroup(int id)
        {
            Execute("delete from FriendGroup where ID = @id", new { id });
        }
    }
}
