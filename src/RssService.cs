/*
 * Reads an RSS feed through RssReader and compares its items with, or imports them as, blogs
 * stored for a user. GetRssInfoByAddress previews a feed, leaving out items that already match a
 * stored RSS blog. ImportRss turns the feed items newer than the user's last RSS blog into blogs
 * and saves them in one batch.
 */
namespace RenneDor.Dornevik.BusinessServices
{
    using System.Collections.Generic;
    using RenneDor.Dornevik.RssModule;
    using RenneDor.Dornevik.DataEntities;
    using RenneDor.Dornevik.DataProvider;
    using RenneDor.Dornevik.DataProvider.Enumeration;
	using System.Linq;

    /// <summary>
    /// Rss相关业务
    /// </summary>
    public class RssService
    {
        private readonly IBlogRepository blogRepository;
        private readonly IAccountRepository accountRepository;

        public RssService(IBlogRepository blogRepository, IAccountRepository accountRepository)
        {
            this.blogRepository = blogRepository;
            this.accountRepository = accountRepository;
        }

        /// <summary>
        /// 根据RSS地址获取博客信息
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="address">RSS地址</param>
        public List<RssInfo> GetRssInfoByAddress(int userId, string address)
        {
            try
            {             
                RssReader rssReader = new RssReader();
                rssReader.RssAddress = address;
                List<RssInfo> rssInfoList = rssReader.GetRssInfo();
                List<Blog> blogList = blogRepository.GetRssBlogByUserId(userId);
                if (blogList == null)
                {
                    // With no list of stored RSS blogs, the whole feed is returned unfiltered.
                    return rssInfoList;
                }
                else
                {
                    List<RssInfo> list = new List<RssInfo>();
                    bool isBlog;
                    foreach (RssInfo rss in rssInfoList)
                    {
                        isBlog=false;
                        foreach (Blog blog in blogList)
                        {
                            // An item counts as already imported only when both its title and its
                            // publication date equal a stored blog's. For example, items A at d1
                            // and B at d2 checked against a blog A at d1 return only B.
                            if (rss.Title == blog.Title && rss.PubDate == blog.PublishDate)
                            {
                                isBlog = true;
                                break;
                            }
                        }
                        if (!isBlog)
                        {
                            list.Add(rss);
                        }
                    }
                    return list;
                }
            }
            catch
            {
                // Any exception, whether from the reader or the repository, yields an empty list
                // instead of propagating.
                return new List<RssInfo>();             
            }
        }

        /// <summary>
        /// 导入Rss说明
        /// </summary>
        /// <param name="userId"></param>
        public void ImportRss(int userId)
        {
            User user = accountRepository.GetSingleById(userId, Load.Includes);
            RssReader rssReader = new RssReader();
            rssReader.RssAddress = user.RssAddress;
            List<RssInfo> rssInfoList = rssReader.GetRssInfo();
            // The latest RSS-imported blog marks the point where the previous import stopped.
            Blog blog = blogRepository.GetRssLastBlogByUserId(user.ID);
            List<Blog> blogList = new List<Blog>();         
            if (blog != null)
            {
                // Only strictly newer items are kept. With the last blog at 10:00 and items at
                // 9:00, 10:00, 11:00 and 12:00, only 11:00 and 12:00 are added, in that order.
                var rssInfo = from r in rssInfoList
                              where r.PubDate > blog.PublishDate
                              orderby r.PubDate ascending
                              select r;
                foreach (var r in rssInfo)
                {
                    blogList.Add(r.ConvertToBlog(user.ID));
                }
            }
            else
            {
                // With no earlier import, every feed item is taken, in the order the reader
                // returned them.
                foreach (var r in rssInfoList)
	            {
                    blogList.Add(r.ConvertToBlog(user.ID));
	            }
            }
            // AddBlogs is skipped when nothing is new. This method catches nothing, so reader or
            // repository errors reach the caller.
            if (blogList.Count > 0)
            {
                blogRepository.AddBlogs(blogList);
            }         
        } 
    }
}
