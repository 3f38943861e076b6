/*
 * Seven search source kinds numbered from one; zero, the default, matches none of them.
 */
namespace RenneDor.Dornevik.DataProvider.Enumeration
{
    /// <summary>
    /// 搜索来源类型。
    /// </summary>
    public enum SourceType
    {
        User = 1,
        Org = 2,
        Album = 3,
        Blog = 4,
        Person = 5,
        Game = 6,
        GameServer = 7
    }
}
