using System;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 公会之间的友好关系，由 OrgId 发起，对方通过后 IsConfirmed 为 true。
    /// </summary>
    public class OrgFriendship
    {
        public int ID { get; set; }
        public int OrgId { get; set; }
        public int OrgFriendId { get; set; }
        public bool IsConfirmed { get; set; }
        public DateTime CreateDate { get; set; }
    }
}
