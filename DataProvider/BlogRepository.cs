/*
 * Queries and changes the Blog table, and reads Visited, mostly by joining SQL fragments. Blogs
 * and Count place a caller's condition after a fixed "select … from Blog b where", so every
 * fragment uses the alias b. Filter fragments begin with " and" and must follow a first condition;
 * Newest or MostRead then sets the order, and Page comes last. Visible needs @me, OnServer needs
 * @serverId and InWindow needs @startDate and @endDate, which the anonymous parameter objects
 * supply by name.
 */
using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class BlogRepository : Repository, IBlogRepository
    {
        // Access holds PrivacyType numbers: 0 everyone, 1 the author only, 2 the author's friends.
        private const string Visible = "(b.UserId = @me or b.Access = 0 or (b.Access = 2 and exists(select 1 from Friendship f where f.UserId = @me and f.FriendId = b.UserId and f.IsConfirmed)))";
        /// <summary>
        /// Keeps blogs whose author has at least one GameRole on the server; exists yields each
        /// blog once even when the author has several roles there.
        /// </summary>
        private const string OnServer = "exists(select 1 from GameRole r where r.userId = b.UserId and r.ServerId = @serverId)";
        private const string InWindow = " and b.PublishDate between @startDate and @endDate";
        private const string TaggedById = " and exists(select 1 from TagRelation tr where tr.TagableID = b.ID and tr.TagID = @tagId and tr.TagType = @tagType)";
        /// <summary>
        /// Matches the tag by name only; unlike TaggedById, no TagType is compared.
        /// </summary>
        private const string TaggedByName = " and exists(select 1 from TagRelation tr join Tag t on t.ID = tr.TagID where tr.TagableID = b.ID and t.Name = @tagName)";
        /// <summary>
        /// ID desc breaks ties on equal dates, giving offset paging a stable order.
        /// </summary>
        private const string Newest = " order by b.PublishDate desc, b.ID desc";
        private const string MostRead = " order by b.ReadCount desc, b.ID desc";
        /// <summary>
        /// startIndex is a row offset, not a page number: startIndex 20 with count 10 returns rows
        /// 21 to 30.
        /// </summary>
        private const string Page = " offset @startIndex limit @count";

        public Blog AddBlog(int userId, string title, string content, DateTime publishDate, int access, DateTime updateDate, string sourceLink)
        {
            var blog = new Blog { UserId = userId, Title = title, Content = content, PublishDate = publishDate, Access = access, UpdateDate = updateDate, SourceLink = sourceLink };
            Insert(blog);
            return blog;
        }

        public void UpdateBlog(int blogId, string title, string content, DateTime updateDate, int access)
        {
            Execute("update Blog set Title = @title, Content = @content, UpdateDate = @updateDate, Access = @access where ID = @blogId", new { blogId, title, content, updateDate, access });
        }

        public List<Blog> GetBlogs(int userId, int startIndex, int count)
        {
            // The author's own list: Access is not consulted, so blogs of every privacy type come
            // back.
            return Blogs("b.UserId = @userId" + Newest + Page, new { userId, startIndex, count });
        }

        public List<Blog> GetBlogByFriendId(int myUserId, int friendUserId, int startIndex, int count)
        {
            // me is the viewer, who sees the friend's blogs with Access 0, or Access 2 when the
            // viewer holds a confirmed Friendship row toward the author.
            return Blogs("b.UserId = @friendUserId and " + Visible + Newest + Page, new { me = myUserId, friendUserId, startIndex, count });
        }

        public int GetFriendBlogCount(int myUserId, int friendUserId)
        {
            // Uses the same condition as GetBlogByFriendId, so the total matches the pages it
            // serves.
            return Count("b.UserId = @friendUserId and " + Visible, new { me = myUserId, friendUserId });
        }

        public List<Blog> GetBlogByOrgId(int orgId, int startIndex, int count)
        {
            // Blogs by every member of the org whose UserOrgMap row has State 2, newest first.
            return Query<Blog>("select b.* from Blog b join UserOrgMap m on m.UserId = b.UserId where m.OrgId = @orgId and m.State = 2 order by b.PublishDate desc, b.ID desc offset @startIndex limit @count", new { orgId, startIndex, count });
        }

        public int GetBlogCount(int orgId)
        {
            // Same join and State filter as GetBlogByOrgId, so the count matches its pages.
            return Scalar<int>("select count(*) from Blog b join UserOrgMap m on m.UserId = b.UserId where m.OrgId = @orgId and m.State = 2", new { orgId });
        }

        public int GetBlogsCountByUserId(int userId)
        {
            return Count("b.UserId = @userId", new { userId });
        }

        public void DeleteBlog(int blogId)
        {
            // Deletes only the Blog row; BlogTypeRepository.Delete removes that blog's BlogType
            // rows separately.
            Execute("delete from Blog where ID = @blogId", new { blogId });
        }

        public Blog GetBlog(int blogId)
        {
            return Single<Blog>("select * from Blog where ID = @blogId", new { blogId });
        }

        public List<Visited> GetTopVisitor(int userId, int top, int type)
        {
            // The latest visits of one CIdType to the user, newest first; top 5 returns at most
            // five rows.
            return Query<Visited>("select * from Visited where VisitedUserID = @userId and CIdType = @type order by VisitedTime desc, ID desc limit @top", new { userId, type, top });
        }

        public List<Visited> GetVisitor(int userId, int type, int startIndex, int count)
        {
            return Query<Visited>("select * from Visited where VisitedUserID = @userId and CIdType = @type order by VisitedTime desc, ID desc" + Page, new { userId, type, startIndex, count });
        }

        public int GetVisitorCount(int userId, int type)
        {
            return Scalar<int>("select count(*) from Visited where VisitedUserID = @userId and CIdType = @type", new { userId, type });
        }

        public void UpdateReadCount(int blogId)
        {
            // The increment happens in SQL, so two reads at once each add one rather than one
            // write overwriting the other.
            Execute("update Blog set ReadCount = ReadCount + 1 where ID = @blogId", new { blogId });
        }

        public List<Blog> NowMonthBlogs(string month, int userId, int startIndex, int count)
        {
            // month must be text in to_char's YYYY-MM form, a four-digit year, a hyphen and a
            // two-digit month, or no blog matches.
            return Blogs("b.UserId = @userId and to_char(b.PublishDate, 'YYYY-MM') = @month" + Newest + Page, new { month, userId, startIndex, count });
        }

        public int NowMonthBlogsCount(string month, int userId)
        {
            return Count("b.UserId = @userId and to_char(b.PublishDate, 'YYYY-MM') = @month", new { month, userId });
        }

        public List<Blog> GetTopBlog(int serverId)
        {
            // Ten most-read blogs by authors with a role on the server, across all publish dates
            // and with no Visible check.
            return Blogs(OnServer + MostRead + " limit 10", new { serverId });
        }

        public List<Blog> AddBlogs(List<Blog> blogs)
        {
            // Each blog is inserted on its own, and the same list object is returned.
            blogs.ForEach(blog => Insert(blog));
            return blogs;
        }

        public List<Blog> GetHotBlogByTag(int tagId, int tagType, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count)
        {
            // Blogs by authors on the server, published between the dates and tagged with this tag
            // ID and type, most read first.
            return Blogs(OnServer + InWindow + TaggedById + MostRead + Page, new { tagId, tagType, serverId, startDate, endDate, startIndex, count });
        }

        public int GetHotBlogCountByTag(int tagId, int tagType, int serverId, DateTime startDate, DateTime endDate)
        {
            // Same conditions as the paged overload above, so the count matches its pages.
            return Count(OnServer + InWindow + TaggedById, new { tagId, tagType, serverId, startDate, endDate });
        }

        public List<Blog> GetHotBlogByTag(string tagName, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count)
        {
            return Blogs(OnServer + InWindow + TaggedByName + MostRead + Page, new { tagName, serverId, startDate, endDate, startIndex, count });
        }

        public int GetHotBlogCountByTag(string tagName, int serverId, DateTime startDate, DateTime endDate)
        {
            return Count(OnServer + InWindow + TaggedByName, new { tagName, serverId, startDate, endDate });
        }

        public List<Blog> GetHotBlogByTag(string tagName, int serverId, int startIndex, int count)
        {
            // Like the dated overload, but without InWindow, so every publish date counts.
            return Blogs(OnServer + TaggedByName + MostRead + Page, new { tagName, serverId, startIndex, count });
        }

        public int GetHotBlogCountByTag(string tagName, int serverId)
        {
            return Count(OnServer + TaggedByName, new { tagName, serverId });
        }

        public List<Blog> GetHotBlog(int serverId, DateTime startDate, DateTime endDate, int startIndex, int count)
        {
            return Blogs(OnServer + InWindow + MostRead + Page, new { serverId, startDate, endDate, startIndex, count });
        }

        public int GetHotBlogCount(int serverId, DateTime startDate, DateTime endDate)
        {
            return Count(OnServer + InWindow, new { serverId, startDate, endDate });
        }

        public List<Blog> GetRandomBlogByTag(string tagName, int serverId, int count)
        {
            // random() reorders the rows on every call, so repeated calls can return different
            // blogs; count caps the sample.
            return Blogs(OnServer + TaggedByName + " order by random() limit @count", new { tagName, serverId, count });
        }

        public int GetRandomBlogCountByTag(string tagName, int serverId)
        {
            // Counts every matching blog, the pool that the random sample is drawn from.
            return Count(OnServer + TaggedByName, new { tagName, serverId });
        }

        public List<int> allBlogId(int viewerUserId, int authorUserId)
        {
            // IDs, in ascending order, of every blog by the author that the viewer may see under
            // Visible.
            return Query<int>("select b.ID from Blog b where b.UserId = @authorUserId and " + Visible + " order by b.ID", new { me = viewerUserId, authorUserId });
        }

        public int lastBlogId(int userId)
        {
            // coalesce turns the null max of a user with no blogs into 0.
            return Scalar<int>("select coalesce(max(ID), 0) from Blog where UserId = @userId", new { userId });
        }

        public int FristBlogId(int userId)
        {
            // Lowest ID, or 0 when the user has no blogs.
            return Scalar<int>("select coalesce(min(ID), 0) from Blog where UserId = @userId", new { userId });
        }

        public List<Blog> GetRssBlogByUserId(int userId)
        {
            // SourceLink <> '' drops rows whose link is empty, and also rows where it is null,
            // since a comparison with null is not true.
            return Blogs("b.UserId = @userId and b.SourceLink <> ''" + Newest, new { userId });
        }

        public Blog GetRssLastBlogByUserId(int userId)
        {
            // The ordering puts the newest blog with a source link first for Single to read.
            return Single<Blog>("select b.* from Blog b where b.UserId = @userId and b.SourceLink <> ''" + Newest, new { userId });
        }

        private List<Blog> Blogs(string where, object param)
        {
            // where goes in as raw SQL, so values must come through param and match its @names.
            return Query<Blog>("select b.* from Blog b where " + where, param);
        }

        private int Count(string where, object param)
        {
            return Scalar<int>("select count(*) from Blog b where " + where, param);
        }
    }
}
