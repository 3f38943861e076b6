/*
 * Plain data row for one mood text of UserId with its time. AccountRepository.AddStatus also
 * copies it onto the user.
 */
using System;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 用户心情。
    /// </summary>
    public class UserStatus
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public string Content { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
