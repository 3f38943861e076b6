/*
 * Plain data row for a message or request sent from FromUserID to ToUserID. It holds the text, the
 * send time, a numeric Type, an Operate number and separate IsNew and IsDeleted flags. FromUser
 * carries the sender when it is filled.
 */
using System;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 系统消息/申请（加好友、加入公会、系统通知），按 ToUserID 收取。
    /// </summary>
    public class Approve
    {
        public int ID { get; set; }
        public int FromUserID { get; set; }
        public int ToUserID { get; set; }
        public string Content { get; set; }
        public DateTime SentDate { get; set; }
        /// <summary>
        /// ApproveType 的数值
        /// </summary>
        public byte Type { get; set; }
        public bool IsNew { get; set; }
        public bool IsDeleted { get; set; }
        public int Operate { get; set; }
        /// <summary>
        /// 发送者（带 GameRole）
        /// </summary>
        public User FromUser { get; set; }
    }
}
