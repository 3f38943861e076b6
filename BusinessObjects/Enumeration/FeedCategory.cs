namespace RenneDor.Dornevik.BusinessObjects.Enumeration
{
    /// <summary>
    /// 动态分类；Feed.Category 保存其数值。
    /// </summary>
    public enum FeedCategory
    {
        /// <summary>
        /// 个人动态
        /// </summary>
        User = 1,

        /// <summary>
        /// 公会动态
        /// </summary>
        Organization = 2
    }
}
