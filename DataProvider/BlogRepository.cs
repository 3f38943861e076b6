using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class BlogRepository : Repository, IBlogRepository
    {
        public Blog AddBlog(int userId, string title, string content, DateTime publishDate, int access, DateTime updateDate, string sourceLink)
        {
            throw new NotImplementedException();
        }

        public void UpdateBlog(int blogId, string title, string content, DateTime updateDate, int access)
        {
            throw new NotImplementedException();
        }

        public List<Blog> GetBlogs(int userId, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public List<Blog> GetBlogByFriendId(int myUserId, int friendUserId, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int GetFriendBlogCount(int myUserId, int friendUserId)
        {
            throw new NotImplementedException();
        }

        public List<Blog> GetBlogByOrgId(int orgId, int startIndex, int count)
        {
            return Query<Blog>("select b.* from Blog b join UserOrgMap m on m.UserId = b.UserId where m.OrgId = @orgId and m.State = 2 order by b.PublishDate desc, b.ID desc offset @startIndex limit @count", new { orgId, startIndex, count });
        }

        public int GetBlogCount(int orgId)
        {
            return Scalar<int>("select count(*) from Blog b join UserOrgMap m on m.UserId = b.UserId where m.OrgId = @orgId and m.State = 2", new { orgId });
        }

        public int GetBlogsCountByUserId(int userId)
        {
            throw new NotImplementedException();
        }

        public void DeleteBlog(int blogId)
        {
            throw new NotImplementedException();
        }

        public Blog GetBlog(int blogId)
        {
            throw new NotImplementedException();
        }

        public List<Visited> GetTopVisitor(int userId, int top, int type)
        {
            throw new NotImplementedException();
        }

        public List<Visited> GetVisitor(int userId, int type, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int GetVisitorCount(int userId, int type)
        {
            throw new NotImplementedException();
        }

        public void UpdateReadCount(int blogId)
        {
            throw new NotImplementedException();
        }

        public List<Blog> NowMonthBlogs(string month, int userId, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int NowMonthBlogsCount(string month, int userId)
        {
            throw new NotImplementedException();
        }

        public List<Blog> GetTopBlog(int serverId)
        {
            throw new NotImplementedException();
        }

        public List<Blog> AddBlogs(List<Blog> blogs)
        {
            throw new NotImplementedException();
        }

        public List<Blog> GetHotBlogByTag(int tagId, int tagType, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int GetHotBlogCountByTag(int tagId, int tagType, int serverId, DateTime startDate, DateTime endDate)
        {
            throw new NotImplementedException();
        }

        public List<Blog> GetHotBlogByTag(string tagName, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int GetHotBlogCountByTag(string tagName, int serverId, DateTime startDate, DateTime endDate)
        {
            throw new NotImplementedException();
        }

        public List<Blog> GetHotBlogByTag(string tagName, int serverId, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int GetHotBlogCountByTag(string tagName, int serverId)
        {
            throw new NotImplementedException();
        }

        public List<Blog> GetHotBlog(int serverId, DateTime startDate, DateTime endDate, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int GetHotBlogCount(int serverId, DateTime startDate, DateTime endDate)
        {
            throw new NotImplementedException();
        }

        public List<Blog> GetRandomBlogByTag(string tagName, int serverId, int count)
        {
            throw new NotImplementedException();
        }

        public int GetRandomBlogCountByTag(string tagName, int serverId)
        {
            throw new NotImplementedException();
        }

        public List<int> allBlogId(int viewerUserId, int authorUserId)
        {
            throw new NotImplementedException();
        }

        public int lastBlogId(int userId)
        {
            throw new NotImplementedException();
        }

        public int FristBlogId(int userId)
        {
            throw new NotImplementedException();
        }

        public List<Blog> GetRssBlogByUserId(int userId)
        {
            throw new NotImplementedException();
        }

        public Blog GetRssLastBlogByUserId(int userId)
        {
            throw new NotImplementedException();
        }
    }
}
