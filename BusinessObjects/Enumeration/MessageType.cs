namespace RenneDor.Dornevik.BusinessObjects.Enumeration
{
    /// <summary>
    /// 站内消息类型；Message.Type 保存其数值。
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// 公会消息
        /// </summary>
        Join = 1
    }
}
