/*
 * Plain data row for one blog post by UserId. It has separate publish and update times, an integer
 * Access level, a ReadCount counter and the SourceLink of imported posts.
 */
using System;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 博客。
    /// </summary>
    public class Blog
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// 访问权限
        /// </summary>
        public int Access { get; set; }
        public DateTime PublishDate { get; set; }
        public DateTime UpdateDate { get; set; }
        public int ReadCount { get; set; }
        /// <summary>
        /// RSS 导入的原文地址，自己发表的为空串
        /// </summary>
        public string SourceLink { get; set; }
    }
}
