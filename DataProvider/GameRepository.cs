/*
 * Serves game, server and user or org game link rows through the base Repository helpers (Single,
 * Query, Scalar, Insert, Execute), each given SQL with named parameters from an anonymous object.
 * The name searches share one filter fragment, so their page, count and id queries cover the same
 * rows. GetGamesbyOrgId reads link rows first, then their games in one more query, and joins the
 * two in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider.Enumeration;

namespace RenneDor.Dornevik.DataProvider
{
    public class GameRepository : Repository, IGameRepository
    {
        /// <summary>
        /// A null name matches every game; otherwise Name must contain name, e.g. "ar" matches
        /// "Warcraft".
        /// </summary>
        private const string ByName = "from Game where @name is null or Name like '%' || @name || '%'";

        public Game GetGame(int gameId)
        {
            return Single<Game>("select * from Game where ID = @gameId", new { gameId });
        }

        public List<Game> GetGamesByName(string name, int startIndex, int count, Sort sort)
        {
            // ID follows Rank or Name so rows with equal sort keys keep one order from page to
            // page. Any Sort other than Rank orders by Name. For example, startIndex 20 and count
            // 10 return the 21st to 30th rows.
            return Query<Game>("select * " + ByName + (sort == Sort.Rank ? " order by Rank, ID" : " order by Name, ID") + " offset @startIndex limit @count", new { name, startIndex, count });
        }

        public List<Game> GetGamesByName(string name, int startIndex, int count)
        {
            return Query<Game>("select * " + ByName + " order by ID offset @startIndex limit @count", new { name, startIndex, count });
        }

        public int GetGamesCountByName(string name)
        {
            // Uses the same ByName filter, so the count equals the rows the paged searches can
            // return.
            return Scalar<int>("select count(*) " + ByName, new { name });
        }

        public List<int> GetGameIDSByName(string name)
        {
            return Query<int>("select ID " + ByName, new { name });
        }

        public List<Game> GetAllGames()
        {
            return Query<Game>("select * from Game order by ID");
        }

        public List<UserGameMap> GetGamesbyUserId(int userId)
        {
            return Query<UserGameMap>("select * from UserGameMap where UserId = @userId order by ID", new { userId });
        }

        public UserGameMap AddGameForUser(Game game, int userId)
        {
            // Copies the game's Name and GameIcon into the link row, so game must not be null; the
            // returned map is the inserted object.
            var map = new UserGameMap { UserId = userId, GameId = game.ID, GameName = game.Name, GameIcon = game.GameIcon };
            Insert(map);
            return map;
        }

        public void DeleteGameForUser(int userGameId)
        {
            Execute("delete from UserGameMap where ID = @userGameId", new { userGameId });
        }

        public List<OrgGameMap> GetGamesbyOrgId(int orgId, Load loadWay)
        {
            var maps = Query<OrgGameMap>("select * from OrgGameMap where OrgId = @orgId order by ID", new { orgId });
            // One query for all the org's games; if there are no map rows the array is empty and
            // no game is matched.
            var games = Query<Game>("select * from Game where ID = any(@ids)", new { ids = maps.Select(m => m.GameId).ToArray() });
            // A map whose GameId has no Game row keeps Game null.
            maps.ForEach(m => m.Game = games.FirstOrDefault(g => g.ID == m.GameId));
            return maps;
        }

        public List<Server> GetServerInfo(int gameId)
        {
            return Query<Server>("select * from Server where GameId = @gameId order by ID", new { gameId });
        }

        public List<Server> GetServerInfo2(int gameId, string bigArea)
        {
            // The join on AreaId keeps only servers whose area is named bigArea.
            return Query<Server>("select s.* from Server s join GameArea a on a.ID = s.AreaId where s.GameId = @gameId and a.Name = @bigArea order by s.ID", new { gameId, bigArea });
        }

        public List<Server> GetServerInfo()
        {
            return Query<Server>("select * from Server order by ID");
        }

        public Game GetTop1GameInfo()
        {
            return Single<Game>("select * from Game order by ID limit 1");
        }

        public Server GetTop1Server(int gameId)
        {
            return Single<Server>("select * from Server where GameId = @gameId order by ID limit 1", new { gameId });
        }

        public Server GetServer(int serverId)
        {
            return Single<Server>("select * from Server where ID = @serverId", new { serverId });
        }
    }
}
