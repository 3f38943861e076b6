/*
 * Holds a list of error strings for mail handling. The list starts empty, so Errors can be
 * appended to at once; the setter replaces it outright and accepts null.
 */
namespace RenneDor.Dornevik.BusinessServices.mail
{
    using System.Collections.Generic;

    /// <summary>
    /// 邮箱错误列表
    /// </summary>
    public class MailErrorsInfo
    {
        /// <summary>
        /// 错误列表
        /// </summary>
        private List<string> errors = new List<string>();
        /// <summary>
        /// 错误
        /// </summary>
        public List<string> Errors
        {
            get
            {
                return this.errors;
            }

            set
            {
                this.errors = value;
            }
        }
    }
}
