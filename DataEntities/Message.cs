/*
 * Plain data row for one notification from FromId to ToId. It has a numeric Type, send and expiry
 * times, and separate IsNew and IsDelete flags.
 */
using System;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 通知消息（如公会消息）。
    /// </summary>
    public class Message
    {
        public int ID { get; set; }
        public int FromId { get; set; }
        public int ToId { get; set; }
        public string Subject { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// MessageType 的数值
        /// </summary>
        public int Type { get; set; }
        public DateTime SendDate { get; set; }
        public DateTime ExpireDate { get; set; }
        public bool IsNew { get; set; }
        public bool IsDelete { get; set; }
    }
}
