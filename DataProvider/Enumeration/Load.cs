/*
 * Seven loading modes numbered zero to six; None is zero and so the default.
 */
namespace RenneDor.Dornevik.DataProvider.Enumeration
{
    /// <summary>
    /// 读取实体时关联数据的加载方式。
    /// </summary>
    public enum Load
    {
        None = 0,
        Lazy = 1,
        Eager = 2,
        Base = 3,
        Includes = 4,
        Register = 5,
        Active = 6
    }
}
