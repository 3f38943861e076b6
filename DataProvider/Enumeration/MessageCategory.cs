/*
 * A single category, numbered one, so the default zero names no member.
 */
namespace RenneDor.Dornevik.DataProvider.Enumeration
{
    /// <summary>
    /// 消息类别。
    /// </summary>
    public enum MessageCategory
    {
        System = 1
    }
}
