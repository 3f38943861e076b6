/*
 * Serves name and attribute searches over people, guilds, games and servers for paged result
 * pages. The count methods ask a repository or AccountService for the matches and return how many
 * there are. The list methods pass the currentCount and countSize paging values straight through
 * to the query. Person results are marked as friend or not relative to the signed-in user from
 * ContextService. Guild results have their Creator filled by loading the creator's account from
 * the account repository.
 */
namespace RenneDor.Dornevik.BusinessServices
{
    using System.Collections.Generic;

    using RenneDor.Dornevik.BusinessObjects;
    using RenneDor.Dornevik.BusinessServices.Extensions;
    using RenneDor.Dornevik.DataEntities;
    using RenneDor.Dornevik.DataProvider;
    using RenneDor.Dornevik.DataProvider.Enumeration;

    /// <summary>
    ///     搜索服务
    /// </summary>
    public class SearchService
    {
        /// <summary>
        ///     用户数据访问
        /// </summary>
        private readonly IAccountRepository accountRepository;

        /// <summary>
        ///     人物服务
        /// </summary>
        private readonly AccountService accountService;

        /// <summary>
        ///     公会数据访问
        /// </summary>
        private readonly IOrgRepository orgRepository;

        /// <summary>
        ///     游戏数据访问
        /// </summary>
        private readonly IGameRepository gameRepository;

        /// <summary>
        ///     服务器数据访问
        /// </summary>
        private readonly IServerRepository serverRepository;

        /// <summary>
        ///     好友服务
        /// </summary>
        private readonly FriendService friendService;

        /// <summary>
        ///     上下文服务对象
        /// </summary>
        private readonly ContextService contextService;

        /// <summary>
        ///     构造函数
        /// </summary>
        /// <param name="accountRepository">用户数据访问对象</param>
        /// <param name="orgRepository">公会数据访问对象</param>
        /// <param name="gameRepository">游戏数据访问对象</param>
        /// <param name="serverRepository">服务器数据访问对象</param>
        /// <param name="friendService">好友服务对象</param>
        ///<param name="accountService">人物服务</param>
        /// <param name="contextService">上下文服务对象</param>
        public SearchService(
            IAccountRepository accountRepository, 
            IOrgRepository orgRepository, 
            IGameRepository gameRepository,
            IServerRepository serverRepository, 
            FriendService friendService,  
            AccountService accountService,
            ContextService contextService)
        {
            // All seven dependencies are stored as given; each is first used only when a method
            // that needs it is called.
            this.accountRepository = accountRepository;
            this.orgRepository = orgRepository;
            this.gameRepository = gameRepository;
            this.serverRepository = serverRepository;
            this.accountService = accountService;
            this.friendService = friendService;
            this.contextService = contextService;
        }

        /// <summary>
        ///     根据名称和类型获取总记录
        /// </summary>
        /// <param name="name">
        ///     名称
        /// </param>
        /// <param name="type">
        ///     类型
        /// </param>
        /// <returns>
        ///     返回totalcount
        /// </returns>
        public int GetTotalCount(string name, DataProvider.Enumeration.SourceType type)
        {
            // Each searchable type has its own repository lookup, and the count is the Count of
            // the ID list that lookup returns for the name. For example, SourceType.Org with a
            // name matching three guilds returns 3.
            switch (type)
            {
                case SourceType.Person:
                    return this.accountRepository.GetAccountIdsByName(name).Count;
                case SourceType.Org:
                    return this.orgRepository.GetOrgIDSByName(name).Count;
                case SourceType.Game:
                    return this.gameRepository.GetGameIDSByName(name).Count;
                case SourceType.GameServer:
                    return this.serverRepository.GetServerIDSByName(name).Count;
                // Any SourceType value other than these four yields 0 instead of an error.
                default:
                    return 0;
            }
        }

        /// <summary>
        ///     根据服务器获取公会总记录
        /// </summary>
        /// <param name="serverID">
        ///     服务器id
        /// </param>
        /// <returns>
        ///     返回totalcount
        /// </returns>
        public int GetTotalCount(int serverID)
        {
            // Counts the guilds on one server the same way, as the length of the returned ID list.
            return this.orgRepository.GetOrgIDSByServerID(serverID).Count;
        }

        /// <summary>
        ///     获取人物查询结果总记录
        /// </summary>
        /// <param name="city">城市</param>
        /// <param name="sex">性别</param>
        /// <returns>返回查询结果总记录</returns>
        public int GetTotalCount(string city, int sex)
        {
            // Unlike the name counts, this one is delegated to AccountService, which receives both
            // the city and the sex filter.
            return this.accountService.GetAccountCountByBasicInfo(city, sex);
        }

        /// <summary>
        ///     根据名称获取人物
        /// </summary>
        /// <param name="name">
        ///     名称
        /// </param>
        /// <param name="currentCount">
        ///     当前项
        /// </param>
        /// <param name="countSize">
        ///     总额
        /// </param>
        /// <returns>
        ///     返回人物集合
        /// </returns>
        public List<AccountContract> GetAccountsByName(string name, int currentCount, int countSize)
        {
            // -1 marks an anonymous visitor; it is only compared below and never passed to
            // FriendService.
            int loginID=contextService.User!=null?contextService.User.ID:-1;
            List<AccountContract> accounts = this.accountService.GetAccountsByName(name,currentCount,countSize);
            List<AccountContract> result = new List<AccountContract>();
            foreach (var account in accounts)
            {
                // Friend status is checked one account at a time against the signed-in user, so a
                // page of 20 results makes 20 IsFriend calls, while anonymous visitors get false
                // with no call. The contracts from AccountService are changed in place and added
                // to the new list in the same order.
                account.IsFriend = loginID!=-1?this.friendService.IsFriend(loginID, account.ID):false;
                result.Add(account);
            }

            return result;
        }

        /// <summary>
        ///     根据人物个性资料查询
        /// </summary>
        /// <param name="city">城市</param>
        /// <param name="sex">性别</param>
        /// <param name="currentCount">当前人数数量</param>
        /// <param name="countSize">查询个数</param>
        /// <returns>返回查询结果集</returns>
        public List<AccountContract> GetAccountsByBasicInfo(string city, int sex, int currentCount, int countSize)
        {
            // Same friend marking as in GetAccountsByName, here applied to the city and sex
            // search.
            int loginID=contextService.User!=null?contextService.User.ID:-1;
            List<AccountContract> accounts = this.accountService.GetAccountsByBasicInfo(city, sex, currentCount, countSize);
            List<AccountContract> result = new List<AccountContract>();
            foreach (var account in accounts)
            {
                 account.IsFriend = loginID!=-1?this.friendService.IsFriend(loginID, account.ID):false;
                result.Add(account);
            }
            return result;
        }
        /// <summary>
        /// 根据查询条件查询工会
        /// </summary>
        /// <param name="name">条件</param>
        /// <param name="currentCount">当前行</param>
        /// <param name="countSize">个数</param>
        /// <returns>工会集合</returns>
        public List<OrgContract> GetOrgList(string name, int currentCount, int countSize)
        {
            // The name filter and paging values go straight to the repository, so the page holds
            // whatever it returns.
            List<Org> orgs = this.orgRepository.GetOrgList(name, currentCount, countSize);
         
            List<OrgContract> result = new List<OrgContract>();
            foreach (var org in orgs)
            {
                // Each guild's Creator id is loaded as an account with the Load.Register option,
                // one repository call per guild. The account is then converted to an
                // AccountContract and stored as the contract's creator.
                var user = this.accountRepository.GetSingleById(org.Creator, Load.Register);
               var orgContract = org.ToOrgContract();

                orgContract.Creator = user.ConverToAccountContract();
                result.Add(orgContract);
            }

            return result;
        }

        /// <summary>
        ///     根据服务器获取工会
        /// </summary>
        /// <param name="serverID">
        ///     服务器ID
        /// </param>
        /// <param name="currentCount">
        ///     当前项
        /// </param>
        /// <param name="countSize">
        ///     总计
        /// </param>
        /// <returns>
        ///     返回工会集合
        /// </returns>
        public List<OrgContract> GetOrgList(int serverID, int currentCount, int countSize)
        {
            List<Org> orgs = new List<Org>();
            // Same flow as the name overload, but the guilds are selected by server ID.
            orgs = this.orgRepository.GetOrgList(serverID, currentCount, countSize);
          
            List<OrgContract> result = new List<OrgContract>();
            foreach (var org in orgs)
            {
                var user = this.accountRepository.GetSingleById(org.Creator, Load.Register);
                var orgContract = org.ToOrgContract();

                orgContract.Creator = user.ConverToAccountContract();
                result.Add(orgContract);
            }

            return result;
        }

        /// <summary>
        ///     根据游戏名称查询
        /// </summary>
        /// <param name="gameOrServerName">
        ///     游戏名称
        /// </param>
        /// <param name="currentCount">
        ///     当前行
        /// </param>
        /// <param name="countSize">
        ///     总行数
        /// </param>
        /// <returns>
        ///     返回游戏列表
        /// </returns>
        public List<GameContract> GetGameByName(string gameOrServerName, int currentCount, int countSize)
        {
            // The term goes to the game repository's name search, and each Game is converted with
            // the Game-to-contract ConvertToGame overload, keeping the repository's order.
            List<Game> result = this.gameRepository.GetGamesByName(gameOrServerName, currentCount, countSize);
            List<GameContract> games = new List<GameContract>();
            foreach (var game in result)
            {
                games.Add(game.ConvertToGame());
            }

            return games;
        }

        /// <summary>
        ///     获取服务器
        /// </summary>
        /// <param name="serverOrGameName">
        ///     服务器或游戏名称
        /// </param>
        /// <param name="currentCount">
        ///     当前行
        /// </param>
        /// <param name="countSize">
        ///     总行数
        /// </param>
        /// <returns>
        ///     返回服务器列表
        /// </returns>
        public List<Server> GetServerByName(string serverOrGameName, int currentCount, int countSize)
        {
            // Unlike the other list methods, this returns the Server entities as the repository
            // gives them, without converting them to contracts.
            return this.serverRepository.GetServerByName(serverOrGameName, currentCount, countSize);
        }
    }
}
