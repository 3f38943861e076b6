using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class ServerRepository : Repository, IServerRepository
    {
        public Server GetServer(int serverId)
        {
            throw new NotImplementedException();
        }

        public List<Server> GetServerByName(string serverOrGameName, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public Server GetServerByOrgID(int orgId)
        {
            throw new NotImplementedException();
        }

        public List<int> GetServerIDSByName(string name)
        {
            throw new NotImplementedException();
        }

        public List<Server> GetServerInfo(int gameId)
        {
            throw new NotImplementedException();
        }

        public List<Server> GetServerInfo()
        {
            throw new NotImplementedException();
        }

        public List<Server> GetServersByAreaId(int areaId)
        {
            throw new NotImplementedException();
        }

        public List<Server> GetServersByGameId(int gameId)
        {
            throw new NotImplementedException();
        }
    }
}
