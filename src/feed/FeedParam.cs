namespace RenneDor.Dornevik.BusinessServices.feed
{
    using RenneDor.Dornevik.DataEntities;

    /// <summary>
    ///     Feed参数类
    /// </summary>
    public class FeedParam
    {
        /// <summary>
        ///     用户id
        /// </summary>
        public int UserID { get; set; }

        /// <summary>
        ///     事件id
        /// </summary>
        public int CId { get; set; }

        /// <summary>
        ///     来自动作人id
        /// </summary>
        public int FromUserID { get; set; }

        /// <summary>
        ///     扩展信息
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        ///     共享类型
        /// </summary>
        public Shared shared { get; set; }

        /// <summary>
        ///     博客
        /// </summary>
        public Blog blog { get; set; }

        /// <summary>
        ///     游戏
        /// </summary>
        public Game game { get; set; }

        /// <summary>
        ///     工会
        /// </summary>
        public Org org { get; set; }

        /// <summary>
        /// 留言板
        /// </summary>
        public MessageBoard messageBoard { get; set; }
    }
}
