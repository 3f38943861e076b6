namespace RenneDor.Dornevik.BusinessObjects.Enumeration
{
    /// <summary>
    /// 私信阅读状态
    /// </summary>
    public enum ReadState
    {
    }
}
