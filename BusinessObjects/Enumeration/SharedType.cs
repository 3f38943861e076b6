namespace RenneDor.Dornevik.BusinessObjects.Enumeration
{
    /// <summary>
    /// 分享对象类型；Shared.Type 保存其数值。
    /// </summary>
    public enum SharedType
    {
        /// <summary>
        /// 博客（SharedService.AddShared 分享的对象）
        /// </summary>
        Blog = 1
    }
}
