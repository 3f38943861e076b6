namespace RenneDor.Dornevik.BusinessObjects.Enumeration
{
    /// <summary>
    /// 标签所属类型；TagRelation.TagType 保存其数值。
    /// </summary>
    public enum TagType
    {
        /// <summary>
        /// 任意类型
        /// </summary>
        None = 0,

        /// <summary>
        /// 博客
        /// </summary>
        Blog = 1,

        /// <summary>
        /// 推荐
        /// </summary>
        Post = 2,

        /// <summary>
        /// 系统标签
        /// </summary>
        System = 3,

        /// <summary>
        /// 图片
        /// </summary>
        Image = 4,

        /// <summary>
        /// 视频
        /// </summary>
        Video = 5,

        /// <summary>
        /// 新闻
        /// </summary>
        News = 6
    }
}
