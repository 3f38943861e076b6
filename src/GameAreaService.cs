/*
 * Exposes game area lookup by game ID, delegating entirely to IGameAreaRepository, which must be
 * supplied through the only constructor.
 */
using System.Collections.Generic;
using RenneDor.Dornevik.DataProvider;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.BusinessServices
{
    public class GameAreaService
    {
        private readonly IGameAreaRepository gameAreaRepository;

        public GameAreaService(IGameAreaRepository gameAreaRepository)
        {
            this.gameAreaRepository = gameAreaRepository;
        }

        /// <summary>
        /// Returns the repository's list itself, without copying or filtering.
        /// </summary>
        public List<GameArea> GetGameAreabyGameId(int gameId)
        {
            return gameAreaRepository.GetGameAreaByGameId(gameId);
        }
    }
}
