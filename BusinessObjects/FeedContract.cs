/*
 * Holds one feed entry: its target id, text, sender, type and category, plus the comments gathered
 * through AddComments.
 */
using System;
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects.Enumeration;

namespace RenneDor.Dornevik.BusinessObjects
{
    /// <summary>
    /// 动态合同
    /// </summary>
    public class FeedContract
    {
        public FeedContract()
        {
            CommentContracts = new List<CommentContract>();
        }

        public int Id { get; set; }
        public int CId { get; set; }
        public string Content { get; set; }
        public DateTime CreateDate { get; set; }
        public int FromUserID { get; set; }
        public string FromUserTrueName { get; set; }
        /// <summary>
        /// FeedType has aliases that share one value, e.g. Blog, AddBlog and AddRecommendBlog are
        /// all 3, so a stored 3 cannot tell which alias was used.
        /// </summary>
        public FeedType Type { get; set; }
        public FeedCategory Category { get; set; }

        /// <summary>
        /// 动态的评论
        /// </summary>
        public List<CommentContract> CommentContracts { get; set; }

        public void AddComments(IEnumerable<CommentContract> comments)
        {
            CommentContracts.AddRange(comments);
        }
    }
}
