/*
 * Holds one guild with its creator as a full AccountContract, its game and server names, blogs,
 * friendly guilds and counters. The class creates none of the lists, so ServerNames, GameNames,
 * BlogList and FriendOrg are null until a caller sets them. FriendOrg holds data-entity Org
 * objects, not contracts.
 */
using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.BusinessObjects
{
    /// <summary>
    /// 公会合同
    /// </summary>
    public class OrgContract
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Announcements { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public AccountContract Creator { get; set; }
        public DateTime CreateDate { get; set; }
        public string orgUrl { get; set; }
        public List<string> ServerNames { get; set; }
        public List<string> GameNames { get; set; }
        public List<BlogContract> BlogList { get; set; }

        /// <summary>
        /// 友好公会
        /// </summary>
        public List<Org> FriendOrg { get; set; }

        /// <summary>
        /// 在线成员数
        /// </summary>
        public int onlineNumber { get; set; }
        public int VisitedCount { get; set; }
    }
}
