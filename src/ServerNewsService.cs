using System;
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider;
using System.Linq;

namespace RenneDor.Dornevik.BusinessServices
{
    /// <summary>
    /// ServerNewsService
    /// </summary>
    public class ServerNewsService
    {
        private readonly VisitedService _visitedService;
        private readonly BlogService _blogService;
        private readonly AccountService _accountService;
        private readonly TagService _tagService;
        private readonly OrgService _orgService;

        private readonly IServerNewsRepository serverNewsRepository;

        public ServerNewsService()
        {
        }

        /// <summary>
        /// Dependencies are supplied by the container; the parameterless constructor leaves every
        /// field null, so any method called on an instance built that way fails.
        /// </summary>
        public ServerNewsService(VisitedService visitedService, BlogService blogService, 
            AccountService accountService, TagService tagService, OrgService orgService,
            IServerNewsRepository serverNewsRepository)
        {
            _visitedService = visitedService;
            _blogService = blogService;
            _accountService = accountService;
            _tagService = tagService;
            _orgService = orgService;

            this.serverNewsRepository = serverNewsRepository;
        }

        /// <summary>
        /// Deletes the news.
        /// </summary>
        /// <param name="serverNewsID">The server news ID.</param>
        /// <returns></returns>
        public bool DeleteNews(int serverNewsID)
        {
            return serverNewsRepository.Delete(serverNewsID);
        }

        /// <summary>
        /// Deletes the news by cid and tag type.
        /// </summary>
        /// <param name="cid">The cid.</param>
        /// <param name="tagType">Type of the tag.</param>
        public void DeleteNewsByCidAndTagType(int cid, int tagType)
        {
            // Collects the ids of every news row for this blog and tag type first, then removes
            // them in one batch call.
            List<int> tagIdList = serverNewsRepository.GetIDsByBlogIDAndTagType(cid, tagType);
            serverNewsRepository.DelAll(tagIdList);
        }

        /// <summary>
        /// Gets the blog by tag name.
        /// </summary>
        /// <param name="tagName">Name of the tag.</param>
        /// <param name="serverId">The server id.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <param name="startIndex">Start index.</param>
        /// <param name="count">The count.</param>
        /// <returns></returns>
        public List<BlogContract> GetBlogByTagName(string tagName, int serverId,
            DateTime startDate, DateTime endDate, int startIndex, int count)
        {
            // Paging and the date window are applied by the repository; this method only maps each
            // row to a contract.
            List<ServerNews> list = serverNewsRepository.GetServerNewsListByTagName(tagName, serverId,
                startDate, endDate, startIndex, count);
            List<BlogContract> blogList = new List<BlogContract>();
            foreach (ServerNews news in list)
            {
                // The blog id comes from the news row's cID, not from its own ID, so callers get
                // the post id rather than the news row id.
                blogList.Add(new BlogContract
                {
                    UserId = news.UserID,
                    Title = news.Title,
                    content = news.Content,
                    Access = news.Access,
                    Id = news.cID,
                    UpdateDate = news.UpdateDate
                });
            }
            return blogList;
        }

        /// <summary>
        /// Gets the blog by tag ID.
        /// </summary>
        /// <param name="tagID">The tag ID.</param>
        /// <param name="serverId">The server id.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <param name="startIndex">Start index.</param>
        /// <param name="count">The count.</param>
        /// <returns></returns>
        public List<BlogContract> GetBlogByTagID(int tagID, int serverId,
            DateTime startDate, DateTime endDate, int startIndex, int count)
        {
            // Same mapping as the by-name variant, but the rows are selected by tag id.
            List<ServerNews> list = serverNewsRepository.GetServerNewsList(tagID, serverId,
                startDate, endDate, startIndex, count);
            List<BlogContract> blogList = new List<BlogContract>();
            foreach (ServerNews news in list)
            {
                blogList.Add(new BlogContract
                {
                    UserId = news.UserID,
                    Title = news.Title,
                    content = news.Content,
                    Access = news.Access,
                    Id = news.cID,
                    UpdateDate = news.UpdateDate
                });
            }
            return blogList;
        }

        /// <summary>
        /// Gets the server news count by tag name.
        /// </summary>
        /// <param name="tagName">Name of the tag.</param>
        /// <param name="serverId">The server id.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns></returns>
        public int GetServerNewsCountByTagName(string tagName, int serverId,
            DateTime startDate, DateTime endDate)
        {
            return serverNewsRepository.GetServerNewsCountByTagName(tagName, serverId, startDate, endDate);
        }

        /// <summary>
        /// Gets the server news count by tag ID.
        /// </summary>
        /// <param name="tagID">The tag ID.</param>
        /// <param name="serverId">The server id.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns></returns>
        public int GetServerNewsCountByTagID(int tagID, int serverId,
            DateTime startDate, DateTime endDate)
        {
            return serverNewsRepository.GetServerNewsCount(tagID, serverId, startDate, endDate);
        }

        /// <summary>
        /// Gets the hot blog count by tag.
        /// </summary>
        /// <param name="tagId">The tag id.</param>
        /// <param name="serverId">The server id.</param>
        /// <param name="tagType">Type of the tag.</param>
        /// <param name="days">The days.</param>
        /// <returns></returns>
        public virtual int GetHotBlogCountByTag(int? tagId, int serverId, BusinessObjects.Enumeration.TagType? tagType, int days)
        {
            // A days value of zero means "since midnight today"; any other value counts back from
            // now, e.g. days = 7 at 15:00 starts at 15:00 seven days earlier.
            DateTime startDate;
            if (days == 0)
            {
                startDate = DateTimeExtension.TodayZeroHour;
            }
            else
            {
                startDate = DateTime.Now.AddDays(-days);
            }

            // With no tag type, the count covers all hot posts on the server and tagId is ignored,
            // so it may be null.
            if (!tagType.HasValue)
            {
                return _blogService.GetHotBlogCount(serverId, startDate, DateTime.Now);
            }
            else if (tagType == BusinessObjects.Enumeration.TagType.System && tagType.HasValue)
            {
                return _blogService.GetHotBlogCountByTag(_tagService.GetTagNameById(tagId.Value), serverId, startDate, DateTime.Now);
            }
            else
            {
                // Any other tag type is matched by id and type together; tagId must also be
                // non-null on this path.
                return _blogService.GetHotBlogCountByTag(tagId.Value, (int)tagType.Value, serverId, startDate, DateTime.Now);
            }
        }

        /// <summary>
        /// Gets the hot blog by tag.
        /// </summary>
        /// <param name="tagId">The tag id.</param>
        /// <param name="serverId">The server id.</param>
        /// <param name="tagType">Type of the tag.</param>
        /// <param name="days">The days.</param>
        /// <param name="startIndex">Start index.</param>
        /// <param name="count">The count.</param>
        /// <returns></returns>
        public virtual List<BlogContract> GetHotBlogByTag(int? tagId, int serverId, BusinessObjects.Enumeration.TagType? tagType, int days, int startIndex, int count)
        {
            // The start of the window follows the same rule as the count method, so the list and
            // its count stay consistent.
            DateTime startDate;
            if (days == 0)
            {
                startDate = DateTimeExtension.TodayZeroHour;
            }
            else
            {
                startDate = DateTime.Now.AddDays(-days);
            }

            List<BlogContract> blogList = new List<BlogContract>();
            if (!tagType.HasValue)
            {
                blogList = _blogService.GetHotBlog(serverId, startDate, DateTime.Now, startIndex, count);
            }
            else if (tagType == BusinessObjects.Enumeration.TagType.System && tagType.HasValue)
            {
                blogList = _blogService.GetHotBlogByTag(_tagService.GetTagNameById(tagId.Value), serverId, startDate, DateTime.Now, startIndex, count);
            }
            else
            {
                blogList = _blogService.GetHotBlogByTag(tagId.Value, tagType.Value, serverId, startDate, DateTime.Now, startIndex, count);
            }

            // Comments are attached before visit counts, so every post in the page carries both.
            _blogService.AddCommentsToBlog(blogList);

            if (blogList != null)
            {
                foreach (var b in blogList)
                {
                    // Visits are counted only inside the same window used to pick the posts, not
                    // over all time.
                    b.VisitedCount = _visitedService.GetVisitedCount(b.Id, (int)RenneDor.Dornevik.BusinessObjects.Enumeration.VisitedType.Blog, startDate, DateTime.Now);
                }
                // The final order is by visits in the window, most first, within the page the
                // repository returned; it is not a global ranking.
                blogList = blogList.OrderByDescending(f => f.VisitedCount).ToList();
            }

            return blogList;
        }

        /// <summary>
        /// Gets the orgs by server id.
        /// </summary>
        /// <param name="serverId">The server id.</param>
        /// <returns></returns>
        public virtual List<OrgContract> GetOrgsByServerId(int serverId)
        {
            // Only 3 groups are requested, and each gets its first 5 posts; the service makes
            // three further calls per group.
            List<OrgContract> orgList = _orgService.GetOrgsByServerId(serverId, 3);

            foreach (OrgContract org in orgList)
            {
                org.BlogList = _blogService.GetBlogByOrgId(org.ID, 0, 5);
                org.onlineNumber = _accountService.GetOnlineNumByOrg(org.ID);
                // Group visit counts run from yesterday up to now, whatever window the hot-post
                // lists use.
                org.VisitedCount = _visitedService.GetVisitedCount(org.ID, (int)RenneDor.Dornevik.BusinessObjects.Enumeration.VisitedType.Org, DateTimeExtension.Yesterday, DateTime.Now);
            }

            return orgList;
        }

        /// <summary>
        /// Gets the system tag.
        /// </summary>
        /// <returns></returns>
        public virtual List<TagContract> GetSystemTag()
        {
            // Returns at most 4 system tags.
            return _tagService.GetSystemTag(4);
        }
    }
}
