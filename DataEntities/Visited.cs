/*
 * Plain data row recording that UserId visited VisitedUserID. It stores both names as text, the
 * visited object CId with its numeric CIdType, and the visit time.
 */
using System;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 访问记录：UserId 访问了 VisitedUserID（CId/CIdType 为被访问对象）。
    /// </summary>
    public class Visited
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public int VisitedUserID { get; set; }
        public string VisitedUserName { get; set; }
        public int CId { get; set; }
        /// <summary>
        /// CIdType 的数值
        /// </summary>
        public int CIdType { get; set; }
        public DateTime VisitedTime { get; set; }
    }
}
