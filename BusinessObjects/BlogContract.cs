/*
 * Holds one blog post with its counters and author role name, plus the comments attached to it
 * through AddComments.
 */
using System;
using System.Collections.Generic;

namespace RenneDor.Dornevik.BusinessObjects
{
    /// <summary>
    /// 博客合同
    /// </summary>
    public class BlogContract
    {
        /// <summary>
        /// Ensures CommentContracts is not null right after construction, so AddComments works on a
        /// fresh object.
        /// </summary>
        public BlogContract()
        {
            CommentContracts = new List<CommentContract>();
        }

        public int Id { get; set; }
        public int UserId { get; set; }
        public string Title { get; set; }
        public string content { get; set; }
        public int Access { get; set; }
        public DateTime PublishDate { get; set; }
        public DateTime UpdateDate { get; set; }
        public int ReadCount { get; set; }
        public string SourceLink { get; set; }

        /// <summary>
        /// 作者角色名
        /// </summary>
        public string Author { get; set; }
        /// <summary>
        /// Set on its own; neither this nor VisitedCount changes when comments are added to
        /// CommentContracts.
        /// </summary>
        public int CommentCount { get; set; }

        /// <summary>
        /// 是否已推荐（带“热门”标签）
        /// </summary>
        public bool IsRecommend { get; set; }
        public int VisitedCount { get; set; }

        /// <summary>
        /// 博客的评论
        /// </summary>
        public List<CommentContract> CommentContracts { get; set; }

        /// <summary>
        /// Appends in the given order without removing duplicates; a null sequence makes AddRange
        /// throw ArgumentNullException.
        /// </summary>
        public void AddComments(IEnumerable<CommentContract> comments)
        {
            CommentContracts.AddRange(comments);
        }
    }
}
