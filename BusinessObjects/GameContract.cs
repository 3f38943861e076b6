/*
 * Describes one game with its home and download links, icon, description and rank, plus the id of
 * a user's link to it.
 */
namespace RenneDor.Dornevik.BusinessObjects
{
    /// <summary>
    /// 游戏合同
    /// </summary>
    public class GameContract
    {
        public int ID { get; set; }
        public string GameName { get; set; }
        public string OfficeHome { get; set; }
        public string DownloadUrl { get; set; }
        public string Description { get; set; }
        public string GameIcon { get; set; }
        public int Rank { get; set; }

        /// <summary>
        /// 用户-游戏关联行的id
        /// </summary>
        public int UserGameId { get; set; }
    }
}
