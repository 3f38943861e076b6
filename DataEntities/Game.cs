/*
 * Plain data row describing one game: its name, links, description, icon and a Rank number.
 */
namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 游戏。
    /// </summary>
    public class Game
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string OfficeHome { get; set; }
        public string DownloadUrl { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// AccountRepository copies Name and GameIcon from here into UserGameMap rows.
        /// </summary>
        public string GameIcon { get; set; }
        public int Rank { get; set; }
    }
}
