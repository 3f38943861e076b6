/*
 * Plain data row linking a user to a game. AccountRepository fills GameName and GameIcon by
 * copying them from Game.
 */
namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 用户与游戏的对应。
    /// </summary>
    public class UserGameMap
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public int GameId { get; set; }
        public string GameName { get; set; }
        public string GameIcon { get; set; }
    }
}
