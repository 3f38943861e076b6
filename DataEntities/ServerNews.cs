/*
 * Plain data row pairing a blog (cID) with a tag and a server. It also carries the author, title,
 * content, access level and update time.
 */
using System;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 服务器资讯：按标签归类的博客。
    /// </summary>
    public class ServerNews
    {
        public int ID { get; set; }
        /// <summary>
        /// 博客 ID
        /// </summary>
        public int cID { get; set; }
        /// <summary>
        /// TagID and TagType carry the same kind of values as the fields of those names in
        /// TagRelation.
        /// </summary>
        public int TagID { get; set; }
        public int TagType { get; set; }
        public int ServerID { get; set; }
        public int UserID { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public int Access { get; set; }
        public DateTime UpdateDate { get; set; }
    }
}
