/*
 * Keeps one access number per user and category in IndividualPopedom, with methods to read all of
 * a user's rows in Category order, insert a row, change a row's access, or fetch one value.
 */
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class AuthRepository : Repository, IAuthRepository
    {
        public List<IndividualPopedom> GetAuth(int userId)
        {
            return Query<IndividualPopedom>("select * from IndividualPopedom where UserId = @userId order by Category", new { userId });
        }

        public void AddAuth(int userId, int category, int access)
        {
            Insert(new IndividualPopedom { UserId = userId, Category = category, Access = access });
        }

        public bool UpdateAuth(int userId, int category, int access)
        {
            // Compares Execute's result with zero; false means no row had this user and category,
            // so nothing changed and AddAuth is the way to create one.
            return Execute("update IndividualPopedom set Access = @access where UserId = @userId and Category = @category", new { userId, category, access }) > 0;
        }

        public int GetAccessPopedom(AuthCategory category, int userId)
        {
            // The enum goes in as its int value to match the integer Category column.
            return Scalar<int>("select Access from IndividualPopedom where UserId = @userId and Category = @category", new { userId, category = (int)category });
        }
    }
}
