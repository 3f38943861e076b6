using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class UserCustomTagRepository : Repository, IUserCustomTagRepository
    {
        public void AddShip(int userId, int tagId)
        {
            throw new NotImplementedException();
        }

        public bool DelShip(int userId, int tagId)
        {
            throw new NotImplementedException();
        }

        public void DelShip(int userTagRelationId)
        {
            throw new NotImplementedException();
        }

        public List<UserCustomTag> GetUserCustomTag(int userId)
        {
            throw new NotImplementedException();
        }

        public void UpdateShip(int userTagRelationId, int tagId)
        {
            throw new NotImplementedException();
        }
    }
}
