/*
 * Holds one share: the shared object's id and type, its title and content, who shared it and who
 * first wrote it.
 */
using System;
using RenneDor.Dornevik.BusinessObjects.Enumeration;

namespace RenneDor.Dornevik.BusinessObjects
{
    /// <summary>
    /// 分享合同
    /// </summary>
    public class SharedContract
    {
        public int Id { get; set; }

        /// <summary>
        /// 被分享对象的id
        /// </summary>
        public int CId { get; set; }
        /// <summary>
        /// SharedType defines only Blog (1), so any other value here has no named member.
        /// </summary>
        public SharedType Type { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public DateTime ShareDate { get; set; }
        public int FromUserId { get; set; }
        public string FromUserName { get; set; }

        /// <summary>
        /// 原作者
        /// </summary>
        public int FirstUserId { get; set; }
        public string FirstUserName { get; set; }

        /// <summary>
        /// 是否为当前登录用户的分享
        /// </summary>
        public bool IsMyShare { get; set; }
    }
}
