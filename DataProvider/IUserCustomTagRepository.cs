using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 用户自定义标签（UserCustomTag：用户与标签的关系）的数据访问
    /// </summary>
    public interface IUserCustomTagRepository
    {
        /// <summary>Links the tag to the user (a UserCustomTag row with UserID and TagID).</summary>
        void AddShip(int userId, int tagId);

        /// <summary>Removes the links between the user and the tag; true when a row was deleted.</summary>
        bool DelShip(int userId, int tagId);

        /// <summary>Removes the UserCustomTag row with this id.</summary>
        void DelShip(int userTagRelationId);

        /// <summary>The user's custom tags, each with its Tag filled, ordered by id.</summary>
        List<UserCustomTag> GetUserCustomTag(int userId);

        /// <summary>Points the UserCustomTag row with this id at another tag (TagID = tagId).</summary>
        void UpdateShip(int userTagRelationId, int tagId);
    }
}
