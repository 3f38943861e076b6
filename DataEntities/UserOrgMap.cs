/*
 * Plain data row for a user's place in a guild: role, state, join time, and optional Org and User
 * objects.
 */
using System;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 用户与公会的成员关系。
    /// </summary>
    public class UserOrgMap
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public int OrgId { get; set; }
        public int RoleId { get; set; }
        /// <summary>
        /// AccountRepository's member queries count a row only when State is 2.
        /// </summary>
        public int State { get; set; }
        public DateTime JoinOrgTime { get; set; }
        public Org Org { get; set; }
        public User User { get; set; }
    }
}
