namespace RenneDor.Dornevik.BusinessObjects.Enumeration
{
    /// <summary>
    /// 评论对象类型；评论以类型名（小写）保存。
    /// </summary>
    public enum CommentType
    {
        /// <summary>
        /// 博客
        /// </summary>
        Blog = 1,

        /// <summary>
        /// 心情
        /// </summary>
        UserStatus = 2,

        /// <summary>
        /// 心情（同 UserStatus）
        /// </summary>
        Status = UserStatus,

        /// <summary>
        /// 分享
        /// </summary>
        Shared = 3,

        /// <summary>
        /// 个人留言板
        /// </summary>
        MsgBoard = 4,

        /// <summary>
        /// 留言板（同 MsgBoard）
        /// </summary>
        MessageBoard = MsgBoard,

        /// <summary>
        /// 公会留言板
        /// </summary>
        WhoMsgBoard = 5,

        /// <summary>
        /// 公会
        /// </summary>
        Organization = 6,

        /// <summary>
        /// 其他动态
        /// </summary>
        Spectacle = 7,

        /// <summary>
        /// 评论的回复
        /// </summary>
        Reply = 8
    }
}
