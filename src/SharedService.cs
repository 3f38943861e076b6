/*
 * Records and reads shares of blog posts. Reads go straight to ISharedRepository and each row is
 * mapped to SharedContract through ToSharedContract. AddShared is the one write path with side
 * effects: it resolves the source blog and its author, stores the share, then posts a UsrAddShared
 * feed entry for the sharing account.
 */
using RenneDor.Dornevik.BusinessObjects;
using System.Collections.Generic;
using RenneDor.Dornevik.DataProvider;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.BusinessServices.Extensions;
using System;
using RenneDor.Dornevik.BusinessServices.feed;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.Core.Web.Utils;


namespace RenneDor.Dornevik.BusinessServices
{
    /// <summary>
    /// 转发服务类
    /// </summary>
    public class SharedService
    {
        private readonly ISharedRepository sharedRepository;
        private readonly BlogService blogService;
        private readonly AccountService accountService;
        private readonly FeedService feedService;
        private readonly FeedStrategyFactory feedFactory;
        /// <summary>
        /// Leaves all dependencies unset; AddShared needs the blog, account, feed and factory
        /// services from the other constructor.
        /// </summary>
        public SharedService()
        {
        }
        public SharedService(ISharedRepository sharedRepository,AccountService accountService,BlogService blogService,FeedService feedService,FeedStrategyFactory feedFactory)
        {
            this.sharedRepository = sharedRepository;
            this.accountService = accountService;
            this.blogService = blogService;
            this.feedService = feedService;
            this.feedFactory = feedFactory;
        }
        //获取登陆用户分享记录
        public virtual List<SharedContract> GetUserShareds(int userId,int startIndex,int count)
        {
            // startIndex and count go to the repository unchanged, and each returned row becomes
            // one contract.
            return sharedRepository.GetUserShareds(userId, startIndex, count).ConvertAll(f => f.ToSharedContract());
        }

        //获取好友分享信息
        public virtual List<SharedContract> GetFriendShares(int userId, int startIndex, int count)
        {
            return sharedRepository.GetFriendShareds(userId,startIndex,count).ConvertAll(f=>f.ToSharedContract());
        }

        //获取登陆用户分享记录数
        public virtual int GetUserSharedsCount(int userid)
        {
            return sharedRepository.GetUserSharedsCount(userid);
        }

        //获取好友分享记录数
        public virtual int GetFriendSharedsCount(int userid)
        {
            return sharedRepository.GetFriendSharedsCount(userid);
        }
        //获取分享信息
        public virtual SharedContract GetShareInfo(int shareId)
        {
            return sharedRepository.GetSharedInfo(shareId).ToSharedContract();
        }
        //获取分享次数
        public virtual int GetShareCount(SharedContract share)
        {
            // Counts shares of the same source item, keyed by the contract's CId and its Type as
            // an int.
            return sharedRepository.GetSharedCount(share.CId, (int)share.Type);
        }
        //添加分享信息
        public virtual SharedContract AddShared(AccountContract account,int sourceId, SharedType type)
        {
            Shared shared=null;
            // sourceId is always looked up as a blog, whatever type is; a missing blog returns
            // null before anything is written.
            var sourceBlog = blogService.GetBlog(sourceId);
            if (sourceBlog == null) 
                return null;
            var authorName = accountService.GetRoleNameByUserId(sourceBlog.UserId);
            // The author name comes from the blog owner's user ID, the content goes through
            // FeedUtility.CheckAndGenerateFeedContent, which returns it unchanged, and the time
            // stamp is local DateTime.Now.
            shared = sharedRepository.AddShared(account.ID, account.RoleName, sourceBlog.UserId, authorName, sourceId, (int)type, sourceBlog.Title, FeedUtility.CheckAndGenerateFeedContent(sourceBlog.Content), DateTime.Now);
            // The feed entry is added only once the repository returns a stored share; it is keyed
            // by the new share's ID, and its text comes from the strategy built for UsrAddShared
            // with the sharer and the share.
            if (shared != null)
            {
                feedService.AddFeed(account.ID, account.RoleName, shared.ID, FeedType.UsrAddShared, feedFactory.create(FeedType.UsrAddShared, new FeedParam { FromUserID = account.ID, shared = shared }));
                return shared.ToSharedContract();
            }
            return null;
           
        }

        //删除分享信息
        public virtual bool DeleteShare(int Id)
        {
            return sharedRepository.DeleteShared(Id);
        }
    }
}
