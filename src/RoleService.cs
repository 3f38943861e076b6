/*
 * Creates and updates a user's game role through the role repository. When a write succeeds and
 * the call takes an org id, the account's user-game mapping is also kept in step. After any
 * successful write, the context user is reloaded so its cached account contract reflects the
 * change. CreateRoleNotOrgId chooses between create and update depending on whether a role already
 * exists for the user.
 */
namespace RenneDor.Dornevik.BusinessServices
{
    using RenneDor.Dornevik.DataEntities;
    using RenneDor.Dornevik.DataProvider;
    using RenneDor.Dornevik.DataProvider.Enumeration;
    using RenneDor.Dornevik.BusinessServices.Extensions;

    /// <summary>
    /// 角色相关业务
    /// </summary>
    public class RoleService
    {
        private readonly IRoleRepository roleRepository;
        private readonly IAccountRepository accountRepository;
        private readonly ContextService contextService;
        /// <summary>
        /// Leaves all three dependencies null.
        /// </summary>
        public RoleService()
        {
            
        }
        public RoleService(IRoleRepository roleRepository,
            IAccountRepository accountRepository,
            ContextService contextService)
        {
            this.roleRepository = roleRepository;
            this.contextService = contextService;
            this.accountRepository = accountRepository;
        }

        /// <summary>
        /// 创建角色
        /// </summary>
        public bool CreateRole(string roleName,int userId,int gameId,int serverId,int? orgId,string remark)
        {
            var roleGame = new GameRole();
            roleGame.RoleName = roleName;
            roleGame.userId = userId;
            roleGame.GameId = gameId;
            roleGame.ServerId = serverId;
            roleGame.OrgId = orgId;
            roleGame.Remark = remark;
            // The map entry is added only after the role is stored, and ResetUser runs last so the
            // reloaded account reflects both writes.
            var ret = this.roleRepository.CreateRole(roleGame);
            if (ret)
            {
              this.accountRepository.AddUserGameMapInfo(userId, gameId);
              ResetUser();
            }
            return ret;
        }

        /// <summary>
        /// 创建角色
        /// </summary>
        public virtual bool CreateRoleNotOrgId(string roleName, int userId, int gameId, int serverId, string remark)
        {
					bool ret = false;
					// A user who already has a role is updated instead, so calling this twice for
					// one user creates one role and then updates it.
					if(!IsExist(userId))
					{
						ret = CreateRole(roleName, userId, gameId, serverId, null, remark);
					}
					else
					{
						ret = UpdateGameRoleNotOrg(roleName,userId,gameId,serverId,remark);
					}
					return ret;
        }

        /// <summary>
        /// 根据用户编号查找角色信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public GameRole GetRoleGame(int userId)
        {
            return this.roleRepository.GetRoleGame(userId);
        }

        public bool UpdateGameRole(string roleName,int userId, int gameId, int serverId,int orgId,string remark)
        {
            var roleGame = new GameRole();
            roleGame.RoleName = roleName;
            roleGame.userId = userId;
            roleGame.GameId = gameId;
            roleGame.ServerId = serverId;
            roleGame.OrgId = orgId;
            roleGame.Remark = remark;
            bool ret = this.roleRepository.UpdateGameRole(roleGame);
            if (ret)
            {
                // On success the user-game map is updated as well, before the context user is
                // reloaded.
                this.accountRepository.UpdateUserGameMap(userId, gameId);
                ResetUser();
            }
            return ret;
        }

        public bool UpdateGameRoleNotOrg(string roleName, int userId, int gameId, int serverId, string remark)
        {
            var roleGame = new GameRole();
            roleGame.RoleName = roleName;
            roleGame.userId = userId;
            roleGame.GameId = gameId;
            roleGame.ServerId = serverId;
            // OrgId is not set here, and the user-game map is not touched on success; only the
            // context user is reloaded.
            roleGame.Remark = remark;
            bool ret = this.roleRepository.UpdateGameRole(roleGame);
            if (ret)
            {
                ResetUser();
            }
            return ret;
        }

        private void ResetUser()
        {
            // Reloads by the context user's id, not by the userId passed to the calling method; if
            // no account is found, the cached User stays as it was.
            var user = this.accountRepository.GetSingleById(contextService.User.ID,Load.Includes);
            if (user != null)
            {
                contextService.User = user.ConverToAccountContract();
            }
        }

				public virtual void UpdateOrdId(int userId, int orgId)
				{
					this.roleRepository.UpdateOrdId(userId, orgId);
				}

        public bool validateRoleName(string roleName, int gameId)
        {
            return this.roleRepository.validateRoleName(roleName, gameId);
        }

        public bool IsExist(int userId)
        {
            return this.roleRepository.IsExist(userId);
        }
    }
}
