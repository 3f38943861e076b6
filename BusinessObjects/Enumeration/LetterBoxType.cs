namespace RenneDor.Dornevik.BusinessObjects.Enumeration
{
    /// <summary>
    /// 私信信箱类型
    /// </summary>
    public enum LetterBoxType
    {
        /// <summary>
        /// 收件箱（收到的私信）
        /// </summary>
        Inbox = 0,
        /// <summary>
        /// 发件箱（发出的私信）
        /// </summary>
        Outbox = 1
    }
}
