/*
 * Holds one comment together with the id and type name of the object it belongs to. CommentReply
 * holds data-entity Comment objects rather than CommentContract. It starts as null because no
 * constructor creates the list.
 */
using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.BusinessObjects
{
    /// <summary>
    /// 评论合同
    /// </summary>
    public class CommentContract
    {
        public int ID { get; set; }

        /// <summary>
        /// 被评论对象的id
        /// </summary>
        public int CId { get; set; }

        /// <summary>
        /// 被评论对象的类型名
        /// </summary>
        public string CIdType { get; set; }
        public string Content { get; set; }
        public DateTime CreateTime { get; set; }
        public int UserID { get; set; }
        public string RoleName { get; set; }
        public string UserTrueName { get; set; }
        public int ParentId { get; set; }

        /// <summary>
        /// 回复
        /// </summary>
        public List<Comment> CommentReply { get; set; }
    }
}
