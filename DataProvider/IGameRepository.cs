using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider.Enumeration;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 游戏与服务器数据访问。
    /// </summary>
    public interface IGameRepository
    {
        Game GetGame(int gameId);

        /// <summary>Games whose Name contains name (a null name matches every game), in the given sort, paged by startIndex and count.</summary>
        List<Game> GetGamesByName(string name, int startIndex, int count, Sort sort);

        /// <summary>Games whose Name contains name (a null name matches every game), paged by startIndex and count.</summary>
        List<Game> GetGamesByName(string name, int startIndex, int count);

        /// <summary>Counts exactly the games that GetGamesByName matches.</summary>
        int GetGamesCountByName(string name);

        /// <summary>Ids of the games that GetGamesByName matches, unpaged (the search counts them).</summary>
        List<int> GetGameIDSByName(string name);

        List<Game> GetAllGames();

        List<UserGameMap> GetGamesbyUserId(int userId);

        /// <summary>Stores a UserGameMap row linking the user to game (its ID, Name and GameIcon) and returns it with its ID.</summary>
        UserGameMap AddGameForUser(Game game, int userId);

        void DeleteGameForUser(int userGameId);

        /// <summary>The org's OrgGameMap rows, each with its Game filled.</summary>
        List<OrgGameMap> GetGamesbyOrgId(int orgId, Load loadWay);

        List<Server> GetServerInfo(int gameId);

        List<Server> GetServerInfo2(int gameId, string bigArea);

        List<Server> GetServerInfo();

        Game GetTop1GameInfo();

        Server GetTop1Server(int gameId);

        Server GetServer(int serverId);
    }
}
