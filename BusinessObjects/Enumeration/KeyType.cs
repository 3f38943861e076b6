namespace RenneDor.Dornevik.BusinessObjects.Enumeration
{
    /// <summary>
    /// 拼音检索关键字类型
    /// </summary>
    public enum KeyType
    {
        /// <summary>
        /// 默认
        /// </summary>
        Default = 0,

        /// <summary>
        /// 人物
        /// </summary>
        User = 1,

        /// <summary>
        /// 公会
        /// </summary>
        Org = 2,

        /// <summary>
        /// 相册
        /// </summary>
        Album = 3,

        /// <summary>
        /// 博客
        /// </summary>
        Blog = 4
    }
}
