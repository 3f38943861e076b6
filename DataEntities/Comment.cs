using System;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 评论；回复也是评论，CId 为被回复评论的 ID，CIdType 为 "Reply"。
    /// </summary>
    public class Comment
    {
        public int ID { get; set; }
        /// <summary>
        /// 被评论对象的 ID
        /// </summary>
        public int CId { get; set; }
        /// <summary>
        /// 被评论对象的类型名（CommentType 的名称）
        /// </summary>
        public string CIdType { get; set; }
        public string Content { get; set; }
        public DateTime CreateTime { get; set; }
        public int UserId { get; set; }
        public string UserTrueName { get; set; }
        public string RoleName { get; set; }
    }
}
