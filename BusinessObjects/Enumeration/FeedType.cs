namespace RenneDor.Dornevik.BusinessObjects.Enumeration
{
    /// <summary>
    /// 动态类型；Feed.Type 保存其数值。服务发送的名字与 FeedStrategyFactory 的名字同值。
    /// </summary>
    public enum FeedType
    {
        /// <summary>
        /// 发表心情
        /// </summary>
        AddMood = 1,

        /// <summary>
        /// 成为好友
        /// </summary>
        JoinFriend = 2,

        /// <summary>
        /// 发表博客
        /// </summary>
        AddRecommendBlog = 3,

        /// <summary>
        /// 发表博客（同 AddRecommendBlog）
        /// </summary>
        Blog = AddRecommendBlog,

        /// <summary>
        /// 发表博客（同 AddRecommendBlog）
        /// </summary>
        AddBlog = AddRecommendBlog,

        /// <summary>
        /// 添加游戏
        /// </summary>
        AddGame = 4,

        /// <summary>
        /// 创建公会
        /// </summary>
        CreateOrganization = 5,

        /// <summary>
        /// 创建公会（同 CreateOrganization）
        /// </summary>
        OrgCreate = CreateOrganization,

        /// <summary>
        /// 加入公会
        /// </summary>
        JoinOrganization = 6,

        /// <summary>
        /// 加入公会（同 JoinOrganization）
        /// </summary>
        OrgJoin = JoinOrganization,

        /// <summary>
        /// 公会申请通过
        /// </summary>
        AddUser = 7,

        /// <summary>
        /// 公会申请通过（同 AddUser）
        /// </summary>
        OrgThrough = AddUser,

        /// <summary>
        /// 退出公会
        /// </summary>
        DeleteMember = 8,

        /// <summary>
        /// 退出公会（同 DeleteMember）
        /// </summary>
        OrgExit = DeleteMember,

        /// <summary>
        /// 留言
        /// </summary>
        PublishMessage = 9,

        /// <summary>
        /// 留言（同 PublishMessage）
        /// </summary>
        ThingOnMessage = PublishMessage,

        /// <summary>
        /// 分享
        /// </summary>
        Shared = 10,

        /// <summary>
        /// 分享（同 Shared）
        /// </summary>
        UsrAddShared = Shared,

        /// <summary>
        /// 分享（同 Shared）
        /// </summary>
        Share = Shared,

        /// <summary>
        /// 发布
        /// </summary>
        Published = 11,

        /// <summary>
        /// 事件；评论挂在动态自身的 Id 上
        /// </summary>
        Event = 12
    }
}
