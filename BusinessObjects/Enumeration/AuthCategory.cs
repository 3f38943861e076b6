namespace RenneDor.Dornevik.BusinessObjects.Enumeration
{
    /// <summary>
    /// 个人权限类型；InitialAuth 为每个用户建立 1 到 7 号权限。
    /// </summary>
    public enum AuthCategory
    {
        /// <summary>
        /// 个人资料
        /// </summary>
        PrivacyCategoryInformation = 1,

        /// <summary>
        /// 关系组件
        /// </summary>
        PrivacyCategoryRelation = 2
    }
}
