/*
 * Holds one mood post by a user with its update time and the comments added through AddComments.
 */
using System;
using System.Collections.Generic;

namespace RenneDor.Dornevik.BusinessObjects
{
    /// <summary>
    /// 心情合同
    /// </summary>
    public class MoodContract
    {
        /// <summary>
        /// Creates the comment list so AddComments can append at once on a new object.
        /// </summary>
        public MoodContract()
        {
            CommentContracts = new List<CommentContract>();
        }

        public int ID { get; set; }
        public int UserId { get; set; }
        public string Content { get; set; }
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 心情的评论
        /// </summary>
        public List<CommentContract> CommentContracts { get; set; }

        public void AddComments(IEnumerable<CommentContract> comments)
        {
            CommentContracts.AddRange(comments);
        }
    }
}
