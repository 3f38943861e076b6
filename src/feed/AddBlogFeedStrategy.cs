/*
 * Produces the feed text shown when a user posts a blog. GetFeedContent loads the acting user's
 * account and fills the AddBlogFeedTemplate parameters with that user's ID and role name. It adds
 * the blog's ID, title, image markup and formatted content, then renders the template through
 * TemplateService. All inputs are fixed at construction, so each instance describes one blog
 * event.
 */
namespace RenneDor.Dornevik.BusinessServices.feed
{
    using RenneDor.Dornevik.BusinessObjects.Enumeration;
    using RenneDor.Dornevik.Core.Web.Utils;
    using RenneDor.Dornevik.DataEntities;
    using RenneDor.Dornevik.TemplateEngine;

    /// <summary>
    ///     添加博客Feed策略类
    /// </summary>
    public class AddBlogFeedStrategy : IFeedStrategy
    {
        /// <summary>
        ///     账户服务类
        /// </summary>
        private readonly AccountService accountService;

        /// <summary>
        ///     模板服务类
        /// </summary>
        private readonly TemplateService templateService;

        /// <summary>
        ///     来自用户id
        /// </summary>
        private readonly int fromUserId;

        /// <summary>
        /// 博客
        /// </summary>
        private readonly Blog blog;
        
        /// <summary>
        ///     Initializes a new instance of the <see cref="AddBlogFeedStrategy"/> class.
        /// </summary>
        /// <param name="accountService">
        ///     账户服务
        /// </param>
        /// <param name="templateService">
        ///     模板服务
        /// </param>
        /// <param name="fromUserId">
        ///     来自用户id
        /// </param>
        /// <param name="blog">
        /// 博客
        /// </param>
        public AddBlogFeedStrategy(
            AccountService accountService,
            TemplateService templateService, 
            int fromUserId,
            Blog blog)
        {
            this.accountService = accountService;
            this.templateService = templateService;
            this.fromUserId = fromUserId;
            this.blog = blog;
        }

        /// <summary>
        ///     获取FEED内容
        /// </summary>
        /// <returns>FEED内容</returns>
        public string GetFeedContent()
        {
            // The account is looked up on each call to GetFeedContent, not at construction, so the
            // user name in the feed is read at render time.
            var account = this.accountService.GetAccountByID(this.fromUserId);
            var templateContract = new TemplateContract("AddBlogFeedTemplate");

            templateContract.Parameters.Add("FromUserID", account.ID.ToString());
            templateContract.Parameters.Add("FromUserName", account.RoleName);
            // Without a blog, only FromUserID and FromUserName are supplied and the template is
            // rendered with no blog parameters.
            if (blog != null)
            {
                templateContract.Parameters.Add("blogID", blog.ID.ToString());
                templateContract.Parameters.Add("blogTitle", blog.Title);
                // blogImage and blogContent both come from the same blog.Content. The first goes
                // through FeedUtility.DisplayFeedContent with the blog ID and FeedType.Blog, and
                // the second through StringUtils.StringFormat.
                templateContract.Parameters.Add("blogImage", FeedUtility.DisplayFeedContent(blog.Content, blog.ID, FeedType.Blog));
                templateContract.Parameters.Add("blogContent",StringUtils.StringFormat(blog.Content));
            }

            string result = this.templateService.Generate(templateContract);
            return result;
        }
    }
}
