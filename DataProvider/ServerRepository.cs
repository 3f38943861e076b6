/*
 * Reads Server rows by id, game, area, organisation mapping or a name search. The name search
 * matches either the server's own name or its game's name.
 */
using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class ServerRepository : Repository, IServerRepository
    {
        /// <summary>
        /// The left join keeps servers whose game row is missing, so they can still match on their
        /// own name; like is case-sensitive here, and a % or _ in the name acts as a wildcard.
        /// </summary>
        private const string ByName = "from Server s left join Game g on g.ID = s.GameId where s.Name like '%' || @name || '%' or g.Name like '%' || @name || '%'";

        public Server GetServer(int serverId)
        {
            return Single<Server>("select * from Server where ID = @serverId", new { serverId });
        }

        public List<Server> GetServerByName(string serverOrGameName, int startIndex, int count)
        {
            // Pages are ordered by server ID so that offset and limit stay stable between calls.
            return Query<Server>("select s.* " + ByName + " order by s.ID offset @startIndex limit @count", new { name = serverOrGameName, startIndex, count });
        }

        public Server GetServerByOrgID(int orgId)
        {
            // With several mappings this gives the server of the lowest map ID, and null when
            // there is none.
            return Single<Server>("select s.* from Server s join OrgServerMap m on m.ServerId = s.ID where m.OrgId = @orgId order by m.ID", new { orgId });
        }

        public List<int> GetServerIDSByName(string name)
        {
            return Query<int>("select s.ID " + ByName, new { name });
        }

        public List<Server> GetServerInfo(int gameId)
        {
            return GetServersByGameId(gameId);
        }

        public List<Server> GetServerInfo()
        {
            return Query<Server>("select * from Server order by ID");
        }

        public List<Server> GetServersByAreaId(int areaId)
        {
            return Query<Server>("select * from Server where AreaId = @areaId order by ID", new { areaId });
        }

        public List<Server> GetServersByGameId(int gameId)
        {
            return Query<Server>("select * from Server where GameId = @gameId order by ID", new { gameId });
        }
    }
}
