namespace RenneDor.Dornevik.BusinessObjects.Enumeration
{
    /// <summary>
    /// 公会列表的选择条件
    /// </summary>
    public enum Selected
    {
        /// <summary>
        /// 已加入的
        /// </summary>
        Joined = 1,

        /// <summary>
        /// 创建的
        /// </summary>
        Created = 2,

        /// <summary>
        /// 按名称搜索
        /// </summary>
        Search = 3
    }
}
