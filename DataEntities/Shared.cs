/*
 * Records one share of an item: what was shared (SourceId with its Type), the title and content,
 * who shared it and who first wrote it, and when it was shared.
 */
using System;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 分享（转帖）。
    /// </summary>
    public class Shared
    {
        public int ID { get; set; }
        /// <summary>
        /// 被分享对象的 ID
        /// </summary>
        public int SourceId { get; set; }
        /// <summary>
        /// SharedType 的数值
        /// </summary>
        public int Type { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public int FromUserId { get; set; }
        /// <summary>
        /// Display name of the user in FromUserId, stored on the row as text next to that ID;
        /// FirstUserName does the same for FirstUserId.
        /// </summary>
        public string FromUserName { get; set; }
        /// <summary>
        /// 原作者
        /// </summary>
        public int FirstUserId { get; set; }
        public string FirstUserName { get; set; }
        public DateTime SharedDate { get; set; }
    }
}
