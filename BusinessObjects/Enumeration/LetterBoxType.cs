namespace RenneDor.Dornevik.BusinessObjects.Enumeration
{
    /// <summary>
    /// 私信信箱类型
    /// </summary>
    public enum LetterBoxType
    {
    }
}
