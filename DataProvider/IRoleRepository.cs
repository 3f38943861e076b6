using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 游戏角色（GameRole）的数据访问
    /// </summary>
    public interface IRoleRepository
    {
        /// <summary>Stores the new game role (RoleName, userId, GameId, ServerId, OrgId, Remark); true when the row was inserted.</summary>
        bool CreateRole(GameRole roleGame);

        /// <summary>The user's game role (the first one, by id), or null when the user has none.</summary>
        GameRole GetRoleGame(int userId);

        /// <summary>True when the user already has a game role.</summary>
        bool IsExist(int userId);

        /// <summary>Updates the game role of roleGame.userId: RoleName, GameId, ServerId, Remark, and OrgId only when it has a value (UpdateGameRoleNotOrg passes none); true when a row changed.</summary>
        bool UpdateGameRole(GameRole roleGame);

        /// <summary>Sets OrgId on the user's game role to orgId.</summary>
        void UpdateOrdId(int userId, int orgId);

        /// <summary>True when roleName is still free in this game, i.e. no game role of gameId has this RoleName.</summary>
        bool validateRoleName(string roleName, int gameId);
    }
}
