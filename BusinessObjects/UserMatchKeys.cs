/*
 * Holds one row of name-matching data: user id, role name, its initials code and whether the user
 * is online.
 */
namespace RenneDor.Dornevik.BusinessObjects
{
    /// <summary>
    /// 按名字匹配用户的键：角色名与其拼音首字母（小写）。
    /// </summary>
    public class UserMatchKeys
    {
        public int UserID { get; set; }
        public string RoleName { get; set; }
        public string PyCode { get; set; }
        public bool IsOnline { get; set; }
    }
}
