using System;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class RoleRepository : Repository, IRoleRepository
    {
        public bool CreateRole(GameRole roleGame)
        {
            throw new NotImplementedException();
        }

        public GameRole GetRoleGame(int userId)
        {
            throw new NotImplementedException();
        }

        public bool IsExist(int userId)
        {
            throw new NotImplementedException();
        }

        public bool UpdateGameRole(GameRole roleGame)
        {
            throw new NotImplementedException();
        }

        public void UpdateOrdId(int userId, int orgId)
        {
            throw new NotImplementedException();
        }

        public bool validateRoleName(string roleName, int gameId)
        {
            throw new NotImplementedException();
        }
    }
}
