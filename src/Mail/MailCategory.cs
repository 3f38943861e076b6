/*
 * Mail kinds numbered 1 to 5 in order, with Other fixed at 99.
 */
namespace RenneDor.Dornevik.BusinessServices.mail
{
    /// <summary>
    /// 邮件分类
    /// </summary>
    public enum MailCategory
    {
        Register = 1, ResetPassword, Invite, FindPassword, RegisterSuccess, Other = 99
    }
}
