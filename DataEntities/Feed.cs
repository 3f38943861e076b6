using System;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 动态。UserId 是动态出现在谁的列表里，FromUserId 是谁做的事。
    /// </summary>
    public class Feed
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public int FromUserId { get; set; }
        public string FromUserTrueName { get; set; }
        /// <summary>
        /// 动态所指对象的 ID
        /// </summary>
        public int CId { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// FeedType 的数值
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// FeedCategory 的数值
        /// </summary>
        public int Category { get; set; }
        public DateTime CreateDate { get; set; }
    }
}
