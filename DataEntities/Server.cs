/*
 * Plain data row for one game server, tied to its game by GameId and to a GameArea by AreaId.
 */
namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 游戏服务器（区服）。
    /// </summary>
    public class Server
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int GameId { get; set; }
        /// <summary>
        /// 所属大区（GameArea）
        /// </summary>
        public int AreaId { get; set; }
    }
}
