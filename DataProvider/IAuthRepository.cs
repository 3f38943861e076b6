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
        /// <summary>The user's permission rows.</summary>
        List<IndividualPopedom> GetAuth(int userId);

        /// <summary>Stores the user's permission row for this category with this access value.</summary>
        void AddAuth(int userId, int category, int access);

        /// <summary>Sets the access value of the user's row for this category; true when a row was updated.</summary>
        bool UpdateAuth(int userId, int category, int access);

        /// <summary>The stored access value (a PrivacyType number) of the user's row for this category.</summary>
        int GetAccessPopedom(AuthCategory category, int userId);
    }
}
