/*
 * Plain data row for a role a user holds on one game server, with optional Game and Server objects
 * attached.
 */
namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 用户在某游戏某服务器上的角色。
    /// </summary>
    public class GameRole
    {
        public int ID { get; set; }
        /// <summary>
        /// The lower-case userId matches the column name that AccountRepository.GetRoleNameByUserId
        /// queries.
        /// </summary>
        public int userId { get; set; }
        public string RoleName { get; set; }
        public int GameId { get; set; }
        public int ServerId { get; set; }
        /// <summary>
        /// Nullable, unlike the other IDs here.
        /// </summary>
        public int? OrgId { get; set; }
        public string Remark { get; set; }
        public Game Game { get; set; }
        public Server Server { get; set; }
    }
}
