/*
 * Plain data row tying the blog BlogId to the values CId and CType, with the time it was written.
 */
using System;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 博客分类记录（IBlogTypeRepository.Add 写入的行）。
    /// </summary>
    public class BlogType
    {
        public int ID { get; set; }
        public int BlogId { get; set; }
        public int CId { get; set; }
        public int CType { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
