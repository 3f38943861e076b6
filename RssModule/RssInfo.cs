using System;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.RssModule
{
    /// <summary>
    /// RSS 中的一项（item）
    /// </summary>
    public class RssInfo
    {
        /// <summary>
        /// 标题（title）
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 链接（link）
        /// </summary>
        public string Link { get; set; }

        /// <summary>
        /// 内容（description）
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 发布时间（pubDate，本地时间）
        /// </summary>
        public DateTime PubDate { get; set; }

        /// <summary>
        /// 转成 userId 的博客：标题、内容、发布时间、来源链接照搬；权限与未修改时间同 BlogService.AddBlog 的用户博客
        /// </summary>
        /// <param name="userId">博客所有者</param>
        /// <returns>博客</returns>
        public Blog ConvertToBlog(int userId)
        {
            return new Blog
            {
                Title = Title,
                Content = Description,
                PublishDate = PubDate,
                UpdateDate = new DateTime(1900, 1, 1),
                UserId = userId,
                SourceLink = Link,
                Access = 2
            };
        }
    }
}
