using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider.Enumeration;

namespace RenneDor.Dornevik.DataProvider
{
    public class GameRepository : Repository, IGameRepository
    {
        public Game GetGame(int gameId)
        {
            throw new NotImplementedException();
        }

        public List<Game> GetGamesByName(string name, int startIndex, int count, Sort sort)
        {
            throw new NotImplementedException();
        }

        public List<Game> GetGamesByName(string name, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int GetGamesCountByName(string name)
        {
            throw new NotImplementedException();
        }

        public List<int> GetGameIDSByName(string name)
        {
            throw new NotImplementedException();
        }

        public List<Game> GetAllGames()
        {
            throw new NotImplementedException();
        }

        public List<UserGameMap> GetGamesbyUserId(int userId)
        {
            throw new NotImplementedException();
        }

        public UserGameMap AddGameForUser(Game game, int userId)
        {
            throw new NotImplementedException();
        }

        public void DeleteGameForUser(int userGameId)
        {
            throw new NotImplementedException();
        }

        public List<OrgGameMap> GetGamesbyOrgId(int orgId, Load loadWay)
        {
            throw new NotImplementedException();
        }

        public List<Server> GetServerInfo(int gameId)
        {
            throw new NotImplementedException();
        }

        public List<Server> GetServerInfo2(int gameId, string bigArea)
        {
            throw new NotImplementedException();
        }

        public List<Server> GetServerInfo()
        {
            throw new NotImplementedException();
        }

        public Game GetTop1GameInfo()
        {
            throw new NotImplementedException();
        }

        public Server GetTop1Server(int gameId)
        {
            throw new NotImplementedException();
        }

        public Server GetServer(int serverId)
        {
            throw new NotImplementedException();
        }
    }
}
