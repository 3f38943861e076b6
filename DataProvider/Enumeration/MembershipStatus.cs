/*
 * Four account states numbered zero to three; the first is the default value.
 */
namespace RenneDor.Dornevik.DataProvider.Enumeration
{
    /// <summary>
    /// 账户状态；User.Status 保存其数值。
    /// </summary>
    public enum MembershipStatus
    {
        正常 = 0,
        账户不存在 = 1,
        禁止登录 = 2,
        检验邮箱 = 3
    }
}
