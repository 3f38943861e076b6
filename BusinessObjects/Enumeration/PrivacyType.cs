namespace RenneDor.Dornevik.BusinessObjects.Enumeration
{
    /// <summary>
    /// 隐私设置；字典项：0-完全开放 1-完全关闭 2-好友可浏览。
    /// </summary>
    public enum PrivacyType
    {
        /// <summary>
        /// 完全开放
        /// </summary>
        PUBLIC = 0,

        /// <summary>
        /// 完全关闭（仅自己可见）
        /// </summary>
        SELF = 1,

        /// <summary>
        /// 好友可浏览
        /// </summary>
        FRIENDS = 2
    }
}
