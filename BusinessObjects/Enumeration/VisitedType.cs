namespace RenneDor.Dornevik.BusinessObjects.Enumeration
{
    /// <summary>
    /// 访问对象类型；数值与 Visited.CIdType 比较。
    /// </summary>
    public enum VisitedType
    {
        /// <summary>
        /// 博客
        /// </summary>
        Blog = 1,

        /// <summary>
        /// 公会
        /// </summary>
        Org = 2
    }
}
