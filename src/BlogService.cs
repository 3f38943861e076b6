/*
 * Wraps the blog repository for the service layer: it adds, updates, deletes and pages blogs,
 * converts each stored Blog to a BlogContract through ToBlogContract, and fills in display data
 * such as formatted text, comment counts, author role names and a recommendation flag. Adding a
 * single blog may also publish a feed entry through FeedService, built from a strategy that
 * FeedStrategyFactory creates. Several methods read the signed-in user from ContextService.User,
 * so they need a session in which a user has been set. Next and previous navigation walks the list
 * of blog ids the repository returns for an author.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider;
using RenneDor.Dornevik.BusinessObjects;
using System.Web;
using RenneDor.Dornevik.BusinessServices.Extensions;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.BusinessServices.feed;
using RenneDor.Dornevik.Core.Web.Utils;

namespace RenneDor.Dornevik.BusinessServices
{
    public class BlogService : CommentableService
    {
        private readonly IBlogRepository blogRepository;
        private readonly FeedService feedService;
        private readonly FeedStrategyFactory feedFactory;
        private readonly AccountService accountService;
        private readonly TagService tagService;
        private readonly ContextService contextService;
        private readonly CommentService commentService;
        private readonly IServerNewsRepository serverNewsRepository;
        /// <summary>
        /// Leaves every injected field null, so any method here that touches a repository or
        /// service throws NullReferenceException on an instance built this way.
        /// </summary>
        public BlogService()
            : base()
        { }
        /// <summary>
        /// The comment repository goes to CommentableService, which exposes it as commentRepository
        /// and backs FindComments.
        /// </summary>
        public BlogService(IBlogRepository blogRepository, FeedService feedService, ICommentRepository commentRepository, FeedStrategyFactory feedFactory, AccountService accountService, TagService tagService, ContextService contextService, CommentService commentService, IServerNewsRepository serverNewsRepository)
            : base(commentRepository)
        {
            this.blogRepository = blogRepository;
            this.feedService = feedService;
            this.feedFactory = feedFactory;
            this.accountService = accountService;
            this.tagService = tagService;
            this.contextService = contextService;
            this.commentService = commentService;
            this.serverNewsRepository = serverNewsRepository;
        }

        /// <summary>
        /// Takes content before title, the reverse of the overload it calls. Only blogType 1 keeps
        /// the caller's access value; any other type forces access 2. For example, blogType 3 with
        /// access 1 stores the blog with access 2, so a feed entry is published for it.
        /// </summary>
        public virtual int AddBlog(string content, string title, int blogType,int access)
        {
            // Both branches overwrite this, and the overload returns -1 itself when the insert
            // yields no blog.
            int blogId=-1;
            if (blogType == 1)//公共博客
            {
                blogId=AddBlog(contextService.User, title, content, access);
            }
            else//用户博客
            {
                blogId=AddBlog(contextService.User, title,  content,2);
            }
            return blogId;
        }
        /// <summary>
        /// 添加博客
        /// </summary>
        /// <param name="user"></param>
        /// <param name="title"></param>
        /// <param name="content"></param>
        /// <param name="access"></param>
        public virtual int AddBlog(AccountContract user, string title, string content, int access)
        {
            // Stamps the blog with the current time; the last two arguments are always the fixed
            // date and the empty string shown here.
            Blog blog = blogRepository.AddBlog(user.ID, title, content, DateTime.Now,access,new DateTime(1900,1,1),"");
            // A feed entry is written only when the repository returned the new blog and access is
            // not 1, so a blog stored with access 1 never reaches the feed.
            if (blog != null && access != 1)
            {
                // The FeedParam hands the author id and the new blog to the strategy that the
                // factory creates for FeedType.Blog, and the entry is keyed by author id, role
                // name and blog id.
                feedService.AddFeed(user.ID,user.RoleName, blog.ID, FeedType.Blog, feedFactory.create(FeedType.Blog, new FeedParam() { FromUserID = user.ID ,blog=blog}));
            }
            return blog != null ? blog.ID : -1;
        }
        /// <summary>
        /// 修改博客
        /// </summary>
        /// <param name="blogID"></param>
        /// <param name="content"></param>
        public virtual void UpdateBlog(int blogID, string title, string content, int access)
        {
            // Title, content and access are all overwritten, and the blog's date is replaced with
            // the current time on every update.
            blogRepository.UpdateBlog(blogID, title, content, DateTime.Now, access);
        }

        /// <summary>
        /// 获取所有可以访问的博客
        /// </summary>
        /// <param name="user"></param>
        /// <param name="startIndex"></param>
        /// <param name="Count"></param>
        /// <returns></returns>
        public virtual List<BlogContract> GetBlogs(AccountContract user, int startIndex, int Count)
        {
            // The repository chooses which blogs this user may see and returns one page of Count
            // items starting at startIndex.
            List<BlogContract> Blogs = blogRepository.GetBlogs(user.ID, startIndex, Count).
                ConvertAll(f => f.ToBlogContract());
            foreach (var blog in Blogs)
            {
                // Content and title go through StringUtils.StringFormat before display.
                blog.content=StringUtils.StringFormat(blog.content);
                blog.Title=StringUtils.StringFormat(blog.Title);
                // One count query per blog, so a page of n blogs costs n + 1 repository calls.
                blog.CommentCount = commentService.GetCommentsCount(blog.Id, CommentType.Blog);
            }
            return Blogs;
        }

        /// <summary>
        /// 获取个人可以访问的博客
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="startIndex"></param>
        /// <param name="Count"></param>
        /// <returns></returns>
        public virtual List<BlogContract> GetBlogs(int userID, int startIndex, int Count)
        {
            // Unlike the overload taking an AccountContract, this returns text as stored and
            // leaves CommentCount unset.
            return blogRepository.GetBlogs(userID, startIndex, Count).ConvertAll(f => f.ToBlogContract());
        }
        /// <summary>
        /// 通过朋友的id，查询此朋友对我可见博客
        /// </summary>
        /// <param name="MyUserId">自己的id</param>
        /// <param name="userId">朋友的id</param>
        /// <returns></returns>
        public virtual List<BlogContract> GetBlogByFrindId(int MyUserId,int userId, int startIndex, int Count)
        {
            // The repository filters to the friend's blogs that MyUserId may see; each one is then
            // formatted and counted the same way GetBlogs does it.
            List<BlogContract> blogContract=blogRepository.GetBlogByFriendId(MyUserId, userId, startIndex, Count).ConvertAll(f => f.ToBlogContract());
            foreach (var blog in blogContract)
            {
                blog.content=StringUtils.StringFormat(blog.content);
                blog.Title=StringUtils.StringFormat(blog.Title);
                blog.CommentCount = commentService.GetCommentsCount(blog.Id, CommentType.Blog);
            }
            return blogContract;
        }
        /// <summary>
        /// 获取朋友对我可见的博客总数
        /// </summary>
        /// <param name="MyUserId">自己的id</param>
        /// <param name="userId">朋友的id</param>
        /// <returns></returns>

        public virtual int GetFriendBlogCount(int MyUserId,int userId)
        {
            return blogRepository.GetFriendBlogCount(MyUserId, userId);
        }

        public virtual List<BlogContract> GetBlogByOrgId(int orgId, int startIndex, int Count)
        {
            List<BlogContract> blogs = blogRepository.GetBlogByOrgId(orgId, startIndex, Count).ConvertAll(f => f.ToBlogContract());
            // Looked up once for the whole page and null when no tag has this name. A blog's
            // IsRecommend is true only when the tag exists and IsExistTagRelation returns non-null
            // for the blog as a Post relation.
            int? hotTagId = tagService.GetTagIdByName("热门");
            foreach (BlogContract blog in blogs)
            {
                blog.Author = accountService.GetRoleNameByUserId(blog.UserId);
                // Counts through the inherited repository directly, whereas the other listing
                // methods count through CommentService.
                blog.CommentCount = commentRepository.GetCommentsCount(blog.Id, CommentType.Blog);
                //判断博客是否已推荐
                blog.IsRecommend = hotTagId == null || tagService.IsExistTagRelation(hotTagId.Value, blog.Id, (int)TagType.Post) == null ? false : true;
            }
            return blogs;
        }
        /// <summary>
        /// 获取博客个数
        /// </summary>
        /// <param name="orgId"></param>
        /// <returns></returns>
        public virtual int GetBlogCount(int orgId)
        {
            return blogRepository.GetBlogCount(orgId);
        }

        /// <summary>
        /// 获取用户的博客个数
        /// </summary>
        /// <param name="userId"></param>
        public virtual int GetBlogsCountByUserId(int userId)
        {
            return blogRepository.GetBlogsCountByUserId(userId);
        }

        public virtual void DeleteBlog(int blogId)
        {
              blogRepository.DeleteBlog(blogId);
        }

        public virtual Blog GetBlog(int blogId)
        {
            return blogRepository.GetBlog(blogId);
        }
        /// <summary>
        /// 获取最近访客列表
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public virtual List<VisitedContract> GetTopVisitor(int userID, int top, int type)
        {
            return blogRepository.GetTopVisitor(userID, top, type).ConvertAll(vc => vc.ToVisitedContract());
        }

        public virtual List<VisitedContract> GetVisitor(int userID, int type, int startIndex, int count)
        {
            return blogRepository.GetVisitor(userID, type, startIndex, count).ConvertAll(vc => vc.ToVisitedContract());
        }

        public virtual int GetVisitorCount(int userID, int type)
        {
            return blogRepository.GetVisitorCount(userID, type);
        }

        public virtual void UpdateReadCount(int blogId)
        {
            blogRepository.UpdateReadCount(blogId);
        }

        /// <summary>
        /// The month string goes to the repository unchanged, so its format is whatever the
        /// repository expects.
        /// </summary>
        public virtual List<BlogContract> NowMonthBlogs(string month, int userId, int startIndex, int Count)
        {
            List<BlogContract> Blogs = blogRepository.NowMonthBlogs(month, userId, startIndex, Count).
                                 ConvertAll(f => f.ToBlogContract());
            foreach (var blog in Blogs)
            {
                blog.content=StringUtils.StringFormat(blog.content);
                blog.Title=StringUtils.StringFormat(blog.Title);
                blog.CommentCount = commentService.GetCommentsCount(blog.Id, CommentType.Blog);
            }
            return Blogs;
        }

        public virtual int NowMonthBlogsCount(string month, int userId)
        {
            return blogRepository.NowMonthBlogsCount(month, userId);
        }

        /// <summary>
        /// Mutates the contracts passed in, attaching each blog's comments from the inherited
        /// FindComments.
        /// </summary>
        public virtual void AddCommentsToBlog(IEnumerable<BlogContract> Blogs)
        {
            //和CommentableService里的用法相同，可参考CommentableService
            foreach (BlogContract blog in Blogs)
            {
                blog.AddComments(FindComments(blog.Id, CommentType.Blog));
            }
        }

        public virtual List<BlogContract> GetTopBlog(int serverId)
        {
            return blogRepository.GetTopBlog(serverId).ConvertAll(f=>f.ToBlogContract());
        }
        /// <summary>
        /// Inserts the whole batch first, because the tag relations need the IDs that only the
        /// saved blogs returned by the repository carry.
        /// </summary>
        public virtual void AddBlogs(List<Blog> blogs)
        {
            List<TagRelation> tagRelations = new List<TagRelation>();
            List<Blog> blogList = blogRepository.AddBlogs(blogs);
            foreach (Blog blog in blogList)
            {
               // Each saved blog yields exactly one relation, built from its id and its content.
               tagRelations.Add(tagService.GetTagRelation(blog.ID, blog.Content));
            }
            // All relations are stored in one call after the loop.
            tagService.AddTagRelations(tagRelations);
        }

        public virtual List<BlogContract> GetHotBlogByTag(int tagId, TagType tagType, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count)
        {
            List<BlogContract> blogContracts= blogRepository.GetHotBlogByTag(tagId, (int)tagType, serverId, startDate, endDate, startIndex, count).
                ConvertAll(f => f.ToBlogContract());
           return AddAuthorToBlogList(blogContracts);
        }

        public virtual int GetHotBlogCountByTag(int tagId, int tagType, int serverId, DateTime startDate, DateTime endDate)
        {
            return blogRepository.GetHotBlogCountByTag(tagId, tagType, serverId, startDate, endDate);
        }

        public virtual List<BlogContract> GetHotBlogByTag(string tagName,  int serverId, DateTime startDate, DateTime endDate, int startIndex, int count)
        {
            List<BlogContract> blogContracts = blogRepository.GetHotBlogByTag(tagName, serverId, startDate, endDate, startIndex, count).
                ConvertAll(f => f.ToBlogContract());
            return AddAuthorToBlogList(blogContracts);
        }

        public virtual int GetHotBlogCountByTag(string tagName, int serverId, DateTime startDate, DateTime endDate)
        {
            return blogRepository.GetHotBlogCountByTag(tagName, serverId, startDate, endDate);
        }

        public virtual List<BlogContract> GetHotBlog(int serverId, DateTime startDate, DateTime endDate, int startIndex, int count)
        {
            List<BlogContract> blogContracts = blogRepository.GetHotBlog( serverId, startDate, endDate, startIndex, count).
                ConvertAll(f => f.ToBlogContract());
            return AddAuthorToBlogList(blogContracts);
        }
        public virtual int GetHotBlogCount(int serverId, DateTime startDate, DateTime endDate)
        {
            return blogRepository.GetHotBlogCount(serverId, startDate, endDate);
        }

        /// <summary>
        /// Unlike the other tag queries, this overload returns contracts without an Author.
        /// </summary>
        public virtual List<BlogContract> GetHotBlogByTag(string tagNmae,int serverId, int startIndex, int count)
        {
            return blogRepository.GetHotBlogByTag(tagNmae,serverId, startIndex, count).
                ConvertAll(f => f.ToBlogContract());
        }

        public virtual int GetHotBlogCountByTag(string tagNmae, int serverId)
        {
            return blogRepository.GetHotBlogCountByTag(tagNmae, serverId);
        }

        public virtual List<BlogContract> GetRandomBlogByTag(string tagName, int serverId, int count)
        {
            return blogRepository.GetRandomBlogByTag(tagName, serverId, count).
                ConvertAll(f => f.ToBlogContract());
        }

        //给list里的每一个blogcontract填上Author，就是是谁发的博客
        public virtual List<BlogContract> AddAuthorToBlogList(List<BlogContract> blogContracts)
        {
            // The count check only skips an empty loop; the same list is filled in place and
            // returned.
            if (blogContracts.Count > 0)
            {
                foreach (BlogContract blogContract in blogContracts)
                {
                    blogContract.Author = accountService.GetRoleNameByUserId(blogContract.UserId);
                }
            }
            return blogContracts;
        }
        public virtual int GetRandomBlogCountByTag(string tagName, int serverId)
        {
            return blogRepository.GetRandomBlogCountByTag(tagName, serverId);
        }

        /// <summary>
        /// Returns the id of the next blog by the same author that the current user may see.
        /// Assumes the id list is in ascending order, so the first id larger than the current one
        /// is the nearest. The blog must exist, since its fields are read straight away.
        /// </summary>
        public virtual int NextBlogId(int blogId)
        {
            Blog currentBlog = blogRepository.GetBlog(blogId);
            List<int> allBlogId = blogRepository.allBlogId(contextService.User.ID, currentBlog.UserId);//得到当前userId发的所有blodID
            // Stays 0 when no larger id is in the list.
            int nextBlogId = 0;
            // The author's highest blog id, which may be a blog the current user cannot see.
            int lastBlogId=blogRepository.lastBlogId(currentBlog.UserId);
           
            foreach (int sortedId in allBlogId)
            {
                if (sortedId > currentBlog.ID)
                {
                    nextBlogId = sortedId;
                    break;
                }
            }
            //如果已经是当前用户的最后一篇博客了，说明当前博客里的id最大了，也就是当前博客的再博客了，不能再往下翻了
            if (currentBlog.ID == lastBlogId)
            {
                nextBlogId = currentBlog.ID;
            }
            return nextBlogId;
        }

        public virtual int PreviousBlogId(int blogId)
        {
            Blog currentBlog = blogRepository.GetBlog(blogId);
            List<int> allBlogId = blogRepository.allBlogId(contextService.User.ID, currentBlog.UserId);//得到当前userId发的所有blodID
            // Reversing puts the ids in descending order, so the first smaller id met is the
            // nearest one. For [3, 7, 12] the scan runs 12, 7, 3, and blog 12 gets 7.
            allBlogId.Reverse();
            int previousBlogId =0;
            int fristBlogId = blogRepository.FristBlogId(currentBlog.UserId);
            foreach (int sortedId in allBlogId)
            {
                if (sortedId < currentBlog.ID)
                {
                    previousBlogId = sortedId;
                    break;
                }
            }

            // On the author's first blog the current id is returned; if no smaller visible id
            // exists otherwise, the result is 0.
            if (currentBlog.ID == fristBlogId)
            {
                previousBlogId = currentBlog.ID;
            }
            return previousBlogId;
        }
    }
}
