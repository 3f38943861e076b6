namespace RenneDor.Dornevik.BusinessObjects.Enumeration
{
    /// <summary>
    /// 私信阅读状态；未读即 Letter.isNew 为 true。
    /// </summary>
    public enum ReadState
    {
        /// <summary>
        /// 已读
        /// </summary>
        Read = 0,
        /// <summary>
        /// 未读
        /// </summary>
        Unread = 1
    }
}
