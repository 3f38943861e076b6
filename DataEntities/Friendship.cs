using System;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 好友关系，由 UserId 发起，对方确认后 IsConfirmed 为 true。
    /// </summary>
    public class Friendship
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public int FriendId { get; set; }
        public string Note { get; set; }
        public bool IsConfirmed { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime ConfirmDate { get; set; }
        /// <summary>
        /// FriendId 对应的用户
        /// </summary>
        public User FriendUser { get; set; }
    }
}
