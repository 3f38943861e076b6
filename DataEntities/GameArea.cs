/*
 * Plain data row for one area of the game GameId. Server.AreaId refers to it.
 */
namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 游戏大区。
    /// </summary>
    public class GameArea
    {
        public int ID { get; set; }
        public int GameId { get; set; }
        public string Name { get; set; }
    }
}
