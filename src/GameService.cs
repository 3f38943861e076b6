/*
 * Serves game, user-game, organization-game and server data from the game repository. Most list
 * and lookup methods convert entities to GameContract objects, while several server and game
 * queries return repository entities as they are. The parameterless GetAllGames prefixes each game
 * name with an index code, and GetGameByIndexCode filters on that prefix.
 */
using System;
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.DataProvider;
using RenneDor.Dornevik.DataEntities;
using System.Data.Linq;
using RenneDor.Dornevik.BusinessServices.Extensions;
using RenneDor.Dornevik.DataProvider.Enumeration;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.BusinessServices.feed;
using System.Web;
using RenneDor.Dornevik.Core.Web.Utils;


namespace RenneDor.Dornevik.BusinessServices
{
    /// <summary>
    /// 游戏服务
    /// </summary>
    public class GameService
    {
        private readonly IGameRepository gameRepository;
        private readonly FeedService feedService;
        private readonly FeedStrategyFactory feedFactory;

        public GameService()
        {

        }
        public GameService(IGameRepository gameRepository, FeedService feedService, FeedStrategyFactory feedfactory)
        {
            this.gameRepository = gameRepository;
            this.feedService = feedService;
            this.feedFactory = feedfactory;
        }


        /// <summary>
        /// 按照id取游戏
        /// </summary>
        /// <param name="GameId">id</param>
        /// <returns>游戏</returns>
        public GameContract GetGameByGameId(int GameId)
        {
            // A missing game yields null rather than an exception. Only a game that is found gets
            // converted.
            Game gameDb = gameRepository.GetGame(GameId);
            GameContract game = null;

            if (gameDb!=null)
            {
                game=gameDb.ConvertToGame();
            }
            return game;

        }

        /// <summary>
        /// 根据指定的属性来取对应的符合的游戏
        /// </summary>
        /// <param name="sort"></param>
        /// <param name="startIndex"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<GameContract> GetAllGames(Sort sort, int startIndex, int count)
        {
            // Reuses the name query with a null name as the unfiltered case. Paging and sort order
            // are passed through unchanged.
            List<Game> games = gameRepository.GetGamesByName(null, startIndex, count, sort);
            var gameContracts = new List<GameContract>();
            foreach (Game game in games)
            {
                gameContracts.Add(game.ConvertToGame());
            }
            return gameContracts;
        }

        /// <summary>
        /// 取得所有游戏
        /// </summary>
        /// <returns></returns>
        public List<GameContract> GetAllGames()
        {
            List<Game> games = gameRepository.GetAllGames();
            var gameContracts = new List<GameContract>();
            foreach (Game game in games)
            {
                // 游戏重命名
                game.Name = CharUtils.IndexCode(game.Name,0) + "-" + game.Name;

                gameContracts.Add(game.ConvertToGame());
            }
            return gameContracts;
        }

        /// <summary>
        /// 按用户ID找用户游戏
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public List<GameContract> GetAllGamesByUserId(int UserId)
        {
            // Each user-game map is converted directly into a game contract, so the list follows
            // the order of the repository's maps.
            List<GameContract> Gamescontract = new List<GameContract>();
            List<UserGameMap> Gamesbyuser = gameRepository.GetGamesbyUserId(UserId);

            foreach (UserGameMap usergame in Gamesbyuser)
            {
                Gamescontract.Add(usergame.ConvertToGame());
            }
            return Gamescontract;
        }

        /// <summary>
        /// 添加游戏
        /// </summary>
        /// <param name="game"></param>
        /// <param name="account"></param>
        /// <returns></returns>
        public UserGameMap AddGameForUser(GameContract game,AccountContract account)
        {
           // Converts the contract back into a game entity and links it to the account ID. The map
           // entity the repository creates is returned unchanged.
           UserGameMap gamemap =  gameRepository.AddGameForUser(game.ConvertToGame(), account.ID);
            return gamemap;
        }

        /// <summary>
        /// 按游戏Id删除游戏
        /// </summary>
        /// <param name="UserGameId"></param>
        public void DeleteGameForUser(int UserGameId)
        {
            gameRepository.DeleteGameForUser(UserGameId);
        }
        /// <summary>
        /// 取得指定页数的游戏
        /// </summary>
        /// <returns></returns>
        public List<GameContract> GetGamesByName(string name,Sort sort, int startIndex, int count)
        {
            // Filters by name with paging and sort order passed straight to the repository. Unlike
            // the parameterless GetAllGames, it adds no index-code prefix.
            var gameContracts = new List<GameContract>();

            List<Game> games = gameRepository.GetGamesByName(name, startIndex, count,sort);
            foreach (Game game in games)
            {
                gameContracts.Add(game.ConvertToGame());
            }

            return gameContracts;
        }

        /// <summary>
        /// 查询符合游戏数
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public int GetGamesCountByName(string name)
        {
            return gameRepository.GetGamesCountByName(name);
        }

        /// <summary>
        /// 按公司ID查询游戏
        /// </summary>
        /// <param name="OrgId"></param>
        /// <returns></returns>
        public List<GameContract> GetGamesByOrgId(int OrgId)
        {
            List<GameContract> Gamescontract = new List<GameContract>();
            // Passes Load.Active as the load option to the organization query, then converts each
            // map to a game contract.
            List<OrgGameMap> Gamesbyorg = gameRepository.GetGamesbyOrgId(OrgId, Load.Active);

            foreach (OrgGameMap orggame in Gamesbyorg)
            {
                Gamescontract.Add(orggame.ConvertToGame());
            }
            return Gamescontract;
        }

        /// <summary>
        /// 查询所有游戏信息
        /// </summary>
        /// <returns></returns>
        public List<Game> SelectGameAllInfo()
        {
            // Returns repository entities directly, without the renaming or conversion done by
            // GetAllGames.
            return gameRepository.GetAllGames();

        }

        /// <summary>
        /// 查询服务器信息
        /// </summary>
        /// <param name="gameid"></param>
        /// <returns></returns>
        public List<Server> GetServerInfo(int gameid)
        {
            return gameRepository.GetServerInfo(gameid);

        }

        /// <summary>
        /// 查询服务器信息2
        /// </summary>
        /// <param name="gameid"></param>
        /// <param name="bigarea"></param>
        /// <returns></returns>
        public List<Server> GetServerInfo2(int gameid,string bigarea)
        {
            // Same as GetServerInfo(int), but the bigarea value is also passed to the repository's
            // second server query.
            return gameRepository.GetServerInfo2(gameid, bigarea);

        }

        /// <summary>
        /// 查询服务器信息
        /// </summary>
        /// <returns></returns>
        public List<Server> GetServerInfo()
        {
            return gameRepository.GetServerInfo();

        }

        /// <summary>
        /// 查询游戏信息
        /// </summary>
        /// <returns></returns>
        public Game GetTop1GameInfo()
        {
            return gameRepository.GetTop1GameInfo();

        }

        /// <summary>
        /// 查询服务器信息
        /// </summary>
        /// <param name="gameid"></param>
        /// <returns></returns>
        public Server GetTop1Server(int gameid)
        {
            return gameRepository.GetTop1Server(gameid);

        }

        /// <summary>
        /// Filters the list from GetAllGames, whose names carry the index-code prefix, with a
        /// case-sensitive, culture-sensitive StartsWith on GameName. An empty indexCode matches
        /// every game, and a null one throws. Each call reloads and renames every game from the
        /// repository.
        /// </summary>
        public List<GameContract> GetGameByIndexCode(string indexCode)
        {
            List<GameContract> resultList = new List<GameContract>();
            List<GameContract> allGames = this.GetAllGames();

            foreach (GameContract game in allGames)
            {
                if(game.GameName.StartsWith(indexCode))
                    resultList.Add(game);
            }

            return resultList;
        }
        /// <summary>
        /// Returns the raw entity, unlike GetGameByGameId, which converts it and maps a missing
        /// game to null.
        /// </summary>
        public DataEntities.Game GetGame(int gameid) {
            return gameRepository.GetGame(gameid);
        }
        public DataEntities.Server GetServer(int serverid){
            return gameRepository.GetServer(serverid);
        }
    }
}
