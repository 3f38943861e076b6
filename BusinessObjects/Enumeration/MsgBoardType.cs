namespace RenneDor.Dornevik.BusinessObjects.Enumeration
{
    /// <summary>
    /// 留言板类型
    /// </summary>
    public enum MsgBoardType
    {
        /// <summary>
        /// 公会留言板
        /// </summary>
        ByWho = 1
    }
}
