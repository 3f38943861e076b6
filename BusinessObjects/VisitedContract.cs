/*
 * Records one visit: who visited, whose page or object was visited, the target id and type, and
 * when.
 */
using System;
using RenneDor.Dornevik.BusinessObjects.Enumeration;

namespace RenneDor.Dornevik.BusinessObjects
{
    /// <summary>
    /// 访问记录合同
    /// </summary>
    public class VisitedContract
    {
        public int Id { get; set; }

        /// <summary>
        /// 访问者
        /// </summary>
        public int UserID { get; set; }
        public string UserName { get; set; }

        /// <summary>
        /// 被访问者
        /// </summary>
        public int VisitedUserID { get; set; }
        public string VisitedUserName { get; set; }
        public int CId { get; set; }
        /// <summary>
        /// CIdType is Blog (1), Org (2) or User (3); CId is the id of that blog, guild or user.
        /// </summary>
        public CIdType CIdType { get; set; }
        public DateTime VisitedDate { get; set; }
    }
}
