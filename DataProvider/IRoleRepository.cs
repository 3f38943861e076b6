using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 游戏角色（GameRole）的数据访问
    /// </summary>
    public interface IRoleRepository
    {
        bool CreateRole(GameRole roleGame);

        /// <summary>The user's game role (the first one, by id), or null when the user has none.</summary>
        GameRole GetRoleGame(int userId);

        bool IsExist(int userId);

        /// <summary>Updates the game role of roleGame.userId: RoleName, GameId, ServerId, Remark, and OrgId only when it has a value (UpdateGameRoleNotOrg passes none); true when a row changed.</summary>
        bool UpdateGameRole(GameRole roleGame);

        void UpdateOrdId(int userId, int orgId);

        /// <summary>True when roleName is still free in this game, i.e. no game role of gameId has this RoleName.</summary>
        bool validateRoleName(string roleName, int gameId);
    }
}
