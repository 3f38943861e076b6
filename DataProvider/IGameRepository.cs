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
        /// <summary>The game with this id, null if none.</summary>
        Game GetGame(int gameId);

        /// <summary>Games whose Name contains name (a null name matches every game), in the given sort, paged by startIndex and count.</summary>
        List<Game> GetGamesByName(string name, int startIndex, int count, Sort sort);

        /// <summary>Games whose Name contains name (a null name matches every game), paged by startIndex and count.</summary>
        List<Game> GetGamesByName(string name, int startIndex, int count);

        /// <summary>Counts exactly the games that GetGamesByName matches.</summary>
        int GetGamesCountByName(string name);

        /// <summary>Ids of the games that GetGamesByName matches, unpaged (the search counts them).</summary>
        List<int> GetGameIDSByName(string name);

        /// <summary>Every game.</summary>
        List<Game> GetAllGames();

        /// <summary>The user's UserGameMap rows (GameId, GameName, GameIcon).</summary>
        List<UserGameMap> GetGamesbyUserId(int userId);

        /// <summary>Stores a UserGameMap row linking the user to game (its ID, Name and GameIcon) and returns it with its ID.</summary>
        UserGameMap AddGameForUser(Game game, int userId);

        /// <summary>Deletes the UserGameMap row with this id.</summary>
        void DeleteGameForUser(int userGameId);

        /// <summary>The org's OrgGameMap rows, each with its Game filled.</summary>
        List<OrgGameMap> GetGamesbyOrgId(int orgId, Load loadWay);

        /// <summary>The servers of the game.</summary>
        List<Server> GetServerInfo(int gameId);

        /// <summary>The servers of the game in this big area.</summary>
        List<Server> GetServerInfo2(int gameId, string bigArea);

        /// <summary>Every server.</summary>
        List<Server> GetServerInfo();

        /// <summary>The first game, null if there is none.</summary>
        Game GetTop1GameInfo();

        /// <summary>The first server of the game, null if it has none.</summary>
        Server GetTop1Server(int gameId);

        /// <summary>The server with this id, null if none.</summary>
        Server GetServer(int serverId);
    }
}
