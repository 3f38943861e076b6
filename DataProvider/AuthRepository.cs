using System;
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class AuthRepository : Repository, IAuthRepository
    {
        public List<IndividualPopedom> GetAuth(int userId)
        {
            throw new NotImplementedException();
        }

        public void AddAuth(int userId, int category, int access)
        {
            Insert(new IndividualPopedom { UserId = userId, Category = category, Access = access });
        }

        public bool UpdateAuth(int userId, int category, int access)
        {
            throw new NotImplementedException();
        }

        public int GetAccessPopedom(AuthCategory category, int userId)
        {
            throw new NotImplementedException();
        }
    }
}
