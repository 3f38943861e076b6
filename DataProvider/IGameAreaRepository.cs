/*
 * Lists the game areas (大区) that belong to a game, given its id.
 */
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 游戏大区数据访问。
    /// </summary>
    public interface IGameAreaRepository
    {
        List<GameArea> GetGameAreaByGameId(int gameId);
    }
}
