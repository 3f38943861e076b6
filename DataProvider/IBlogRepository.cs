using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 博客数据访问。Lists are newest first (PublishDate) unless said otherwise; "on serverId" means written by a user with a GameRole on that server.
    /// </summary>
    public interface IBlogRepository
    {
        Blog AddBlog(int userId, string title, string content, DateTime publishDate, int access, DateTime updateDate, string sourceLink);

        void UpdateBlog(int blogId, string title, string content, DateTime updateDate, int access);

        List<Blog> GetBlogs(int userId, int startIndex, int count);

        /// <summary>The blogs of friendUserId that myUserId may see (by each blog's Access, a PrivacyType number, and whether the two are friends), newest first, paged.</summary>
        List<Blog> GetBlogByFriendId(int myUserId, int friendUserId, int startIndex, int count);

        /// <summary>Counts exactly the blogs that GetBlogByFriendId lists.</summary>
        int GetFriendBlogCount(int myUserId, int friendUserId);

        /// <summary>Blogs written by the org's members (UserOrgMap), newest first, paged.</summary>
        List<Blog> GetBlogByOrgId(int orgId, int startIndex, int count);

        /// <summary>Counts exactly the blogs that GetBlogByOrgId lists.</summary>
        int GetBlogCount(int orgId);

        /// <summary>Number of the user's blogs (as GetBlogs lists them).</summary>
        int GetBlogsCountByUserId(int userId);

        void DeleteBlog(int blogId);

        Blog GetBlog(int blogId);

        /// <summary>The latest top visits of this type (CIdType number) to userId (VisitedUserID), newest first.</summary>
        List<Visited> GetTopVisitor(int userId, int top, int type);

        /// <summary>Visits of this type (CIdType number) to userId, newest first, paged.</summary>
        List<Visited> GetVisitor(int userId, int type, int startIndex, int count);

        /// <summary>Counts exactly the visits that GetVisitor lists.</summary>
        int GetVisitorCount(int userId, int type);

        /// <summary>Adds one to the blog's ReadCount.</summary>
        void UpdateReadCount(int blogId);

        /// <summary>The user's blogs published in the given month ("yyyy-MM"), newest first, paged.</summary>
        List<Blog> NowMonthBlogs(string month, int userId, int startIndex, int count);

        /// <summary>Counts exactly the blogs that NowMonthBlogs lists.</summary>
        int NowMonthBlogsCount(string month, int userId);

        /// <summary>The ten most read blogs on serverId.</summary>
        List<Blog> GetTopBlog(int serverId);

        List<Blog> AddBlogs(List<Blog> blogs);

        /// <summary>Blogs on serverId published between startDate and endDate that carry tag tagId with this TagType number (TagRelation), most read first, paged.</summary>
        List<Blog> GetHotBlogByTag(int tagId, int tagType, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count);

        /// <summary>Counts exactly the blogs that GetHotBlogByTag(tagId, tagType, ...) lists.</summary>
        int GetHotBlogCountByTag(int tagId, int tagType, int serverId, DateTime startDate, DateTime endDate);

        /// <summary>Blogs on serverId published between startDate and endDate that carry the tag named tagName, most read first, paged.</summary>
        List<Blog> GetHotBlogByTag(string tagName, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count);

        /// <summary>Counts exactly the blogs that GetHotBlogByTag(tagName, serverId, startDate, endDate, ...) lists.</summary>
        int GetHotBlogCountByTag(string tagName, int serverId, DateTime startDate, DateTime endDate);

        /// <summary>Blogs on serverId that carry the tag named tagName, most read first, paged.</summary>
        List<Blog> GetHotBlogByTag(string tagName, int serverId, int startIndex, int count);

        /// <summary>Counts exactly the blogs that GetHotBlogByTag(tagName, serverId, startIndex, count) lists.</summary>
        int GetHotBlogCountByTag(string tagName, int serverId);

        /// <summary>Blogs on serverId published between startDate and endDate, most read first, paged.</summary>
        List<Blog> GetHotBlog(int serverId, DateTime startDate, DateTime endDate, int startIndex, int count);

        /// <summary>Counts exactly the blogs that GetHotBlog lists.</summary>
        int GetHotBlogCount(int serverId, DateTime startDate, DateTime endDate);

        /// <summary>count blogs picked at random among those on serverId that carry the tag named tagName.</summary>
        List<Blog> GetRandomBlogByTag(string tagName, int serverId, int count);

        /// <summary>Number of blogs GetRandomBlogByTag picks from (on serverId, tagged tagName).</summary>
        int GetRandomBlogCountByTag(string tagName, int serverId);

        /// <summary>Ids of authorUserId's blogs that viewerUserId may see, in ascending order.</summary>
        List<int> allBlogId(int viewerUserId, int authorUserId);

        /// <summary>The highest blog id of the user.</summary>
        int lastBlogId(int userId);

        /// <summary>The lowest blog id of the user.</summary>
        int FristBlogId(int userId);

        /// <summary>The user's blogs imported from RSS (SourceLink not empty).</summary>
        List<Blog> GetRssBlogByUserId(int userId);

        /// <summary>The user's newest blog imported from RSS (latest PublishDate), null if none.</summary>
        Blog GetRssLastBlogByUserId(int userId);
    }
}
