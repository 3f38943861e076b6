namespace RenneDor.Dornevik.BusinessObjects.Enumeration
{
    /// <summary>
    /// 申请/通知类型；Approve.Type 以 byte 保存其数值。
    /// </summary>
    public enum ApproveType
    {
        /// <summary>
        /// 加好友申请
        /// </summary>
        AddFriend = 1,

        /// <summary>
        /// 加入公会申请
        /// </summary>
        AddOrg = 2,

        /// <summary>
        /// 系统消息
        /// </summary>
        UsersMsg = 3
    }
}
