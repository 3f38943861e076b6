using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 游戏服务器（Server）的数据访问
    /// </summary>
    public interface IServerRepository
    {
        Server GetServer(int serverId);

        /// <summary>The servers whose name, or whose game's name, contains the text, ordered by id, paged by startIndex and count.</summary>
        List<Server> GetServerByName(string serverOrGameName, int startIndex, int count);

        /// <summary>The server the org is mapped to (OrgServerMap), or null when it has none.</summary>
        Server GetServerByOrgID(int orgId);

        /// <summary>The ids of all servers GetServerByName matches for this text (unpaged; the caller counts them).</summary>
        List<int> GetServerIDSByName(string name);

        /// <summary>The servers of the game, ordered by id.</summary>
        List<Server> GetServerInfo(int gameId);

        /// <summary>Every server, ordered by id.</summary>
        List<Server> GetServerInfo();

        /// <summary>The servers of the game area, ordered by id.</summary>
        List<Server> GetServersByAreaId(int areaId);

        /// <summary>The servers of the game, ordered by id.</summary>
        List<Server> GetServersByGameId(int gameId);
    }
}
