using System;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 留言板留言。
    /// </summary>
    public class MessageBoard
    {
        public int ID { get; set; }
        /// <summary>
        /// 留言人 ID
        /// </summary>
        public int FromUser { get; set; }
        /// <summary>
        /// 被留言的用户或公会 ID
        /// </summary>
        public int ToId { get; set; }
        /// <summary>
        /// MsgBoardType 的数值
        /// </summary>
        public int MsgBoardType { get; set; }
        public string Content { get; set; }
        public DateTime SentDate { get; set; }
        public bool IsNew { get; set; }
    }
}
