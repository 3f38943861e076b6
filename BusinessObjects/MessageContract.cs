/*
 * Holds one system message such as a request or notice, with sender, recipient, read and deleted
 * flags.
 */
using System;

namespace RenneDor.Dornevik.BusinessObjects
{
    /// <summary>
    /// 系统消息（申请、通知）合同
    /// </summary>
    public class MessageContract
    {
        public int ID { get; set; }
        public string Content { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime SentDate { get; set; }
        /// <summary>
        /// A raw byte, not an enum, so comparing it with an enum value needs a cast.
        /// </summary>
        public byte Type { get; set; }
        public bool IsNew { get; set; }
        public int FromUserID { get; set; }

        /// <summary>
        /// 发送人角色名
        /// </summary>
        public string FormUserName { get; set; }
        public int ToUserID { get; set; }
        public int MessageCategory { get; set; }
        public int Operate { get; set; }
    }
}
