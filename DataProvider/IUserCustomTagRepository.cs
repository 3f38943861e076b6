using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 用户自定义标签（UserCustomTag：用户与标签的关系）的数据访问
    /// </summary>
    public interface IUserCustomTagRepository
    {
        void AddShip(int userId, int tagId);

        bool DelShip(int userId, int tagId);

        void DelShip(int userTagRelationId);

        /// <summary>The user's custom tags, each with its Tag filled, ordered by id.</summary>
        List<UserCustomTag> GetUserCustomTag(int userId);

        void UpdateShip(int userTagRelationId, int tagId);
    }
}
