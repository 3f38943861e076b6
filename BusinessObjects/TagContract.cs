/*
 * Joins a tag with one tagged object and the relation rows that link them, both the shared one and
 * the user-defined one.
 */
using System;

namespace RenneDor.Dornevik.BusinessObjects
{
    /// <summary>
    /// 标签合同
    /// </summary>
    public class TagContract
    {
        public int TagId { get; set; }
        public string TagName { get; set; }
        /// <summary>
        /// A plain int rather than the TagType enum, so compare it with enum values after a cast.
        /// </summary>
        public int TagType { get; set; }

        /// <summary>
        /// 被标记对象的id
        /// </summary>
        public int TagableId { get; set; }
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 标签关系行的id
        /// </summary>
        public int DocTagRelationId { get; set; }
        public int UserId { get; set; }

        /// <summary>
        /// 用户自定义标签关系行的id
        /// </summary>
        public int UserTagRelationId { get; set; }
    }
}
