/*
 * Looks up game server records through IServerRepository, by game, by area, by org, or all at
 * once. Each method returns the repository's lists unchanged, except GetServerByOrg, which
 * assembles its list from one lookup per org.
 */
using System.Collections.Generic;
using RenneDor.Dornevik.DataProvider;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.BusinessServices
{
    public class ServerService
    {
        private readonly IServerRepository serverRepository;
        private readonly ContextService contextService;
        private readonly AccountService accountService;
        private readonly GameService gameService;
        private readonly RoleService roleService;
        /// <summary>
        /// Leaves every field unset; the lookups need the five-argument constructor.
        /// </summary>
        public ServerService()
        {
        }
        public ServerService(IServerRepository serverRepository,GameService gameService, ContextService contextService, AccountService accountService, RoleService roleService)
        {
            this.serverRepository = serverRepository;
            this.gameService = gameService;
            this.contextService = contextService;
            this.accountService = accountService;
            this.roleService = roleService;
        }

        /// <summary>
        /// Servers of one game, by gameid; the overload without arguments returns all of them.
        /// </summary>
        public List<Server> GetServerInfo(int gameid)
        {
            return serverRepository.GetServerInfo(gameid);
        }


        /// <summary>
        /// 获取全部的服务信息
        /// </summary>
        /// <returns></returns>
        public List<Server> GetServerInfo()
        {
            return serverRepository.GetServerInfo();
        }

        /// <summary>
        /// Makes one GetServerByOrgID call per org and adds each result as it comes, so the list
        /// holds one entry per org in input order; an empty orgs list gives an empty result.
        /// </summary>
        public List<Server> GetServerByOrg(List<Org> orgs)
        {
            List<Server> serverList = new List<Server>();
            foreach (var org in orgs)
            {
                serverList.Add(serverRepository.GetServerByOrgID(org.ID));

            }
            return serverList;
        }

        /// <summary>
        /// 根据游戏ID获取区服
        /// </summary>
        /// <param name="gameId"></param>
        /// <returns></returns>
        public List<Server> GetServersByGameId(int gameId)
        {
            return serverRepository.GetServersByGameId(gameId);
        }

        public List<Server> GetServersByAreaId(int areaId)
        {
            return serverRepository.GetServersByAreaId(areaId);
        }
    }
}
