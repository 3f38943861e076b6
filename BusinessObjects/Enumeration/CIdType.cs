namespace RenneDor.Dornevik.BusinessObjects.Enumeration
{
    /// <summary>
    /// 访问对象类型；Visited.CIdType 保存其数值（与 VisitedType 同值）。
    /// </summary>
    public enum CIdType
    {
        /// <summary>
        /// 博客
        /// </summary>
        Blog = 1,

        /// <summary>
        /// 公会
        /// </summary>
        Org = 2,

        /// <summary>
        /// 用户（个人主页）
        /// </summary>
        User = 3
    }
}
