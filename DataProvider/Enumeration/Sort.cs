/*
 * Two orderings; Name is zero, so an unset Sort means ordering by name.
 */
namespace RenneDor.Dornevik.DataProvider.Enumeration
{
    /// <summary>
    /// 游戏列表的排序方式。
    /// </summary>
    public enum Sort
    {
        Name = 0,
        Rank = 1
    }
}
