using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 用户权限 (IndividualPopedom) 数据访问: one row per user and category with its access value.
    /// </summary>
    public interface IAuthRepository
    {
        List<IndividualPopedom> GetAuth(int userId);

        void AddAuth(int userId, int category, int access);

        bool UpdateAuth(int userId, int category, int access);

        /// <summary>The stored access value (a PrivacyType number) of the user's row for this category.</summary>
        int GetAccessPopedom(AuthCategory category, int userId);
    }
}
