/*
 * Reads the areas that belong to one game from GameArea, returned in ascending ID order.
 */
using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class GameAreaRepository : Repository, IGameAreaRepository
    {
        public List<GameArea> GetGameAreaByGameId(int gameId)
        {
            return Query<GameArea>("select * from GameArea where GameId = @gameId order by ID", new { gameId });
        }
    }
}
