/*
 * Reads and writes GameRole rows keyed by user id; the updates touch every row of that user, while
 * GetRoleGame reads only the row with the lowest ID.
 */
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class RoleRepository : Repository, IRoleRepository
    {
        public bool CreateRole(GameRole roleGame)
        {
            // Insert returns the new id, so any id above zero counts as success.
            return Insert(roleGame) > 0;
        }

        public GameRole GetRoleGame(int userId)
        {
            // Null when the user has no role.
            return Single<GameRole>("select * from GameRole where userId = @userId order by ID limit 1", new { userId });
        }

        public bool IsExist(int userId)
        {
            return Scalar<bool>("select exists(select 1 from GameRole where userId = @userId)", new { userId });
        }

        public bool UpdateGameRole(GameRole roleGame)
        {
            // When OrgId is null, each row keeps the OrgId it already stores.
            return Execute("update GameRole set RoleName = @RoleName, GameId = @GameId, ServerId = @ServerId, Remark = @Remark, OrgId = coalesce(@OrgId, OrgId) where userId = @userId", roleGame) > 0;
        }

        public void UpdateOrdId(int userId, int orgId)
        {
            Execute("update GameRole set OrgId = @orgId where userId = @userId", new { userId, orgId });
        }

        public bool validateRoleName(string roleName, int gameId)
        {
            // True when no role in that game has exactly this name.
            return !Scalar<bool>("select exists(select 1 from GameRole where RoleName = @roleName and GameId = @gameId)", new { roleName, gameId });
        }
    }
}
