/*
 * Reads, posts, counts and deletes message-board entries for a target id by wrapping the
 * message-board repository. Posting also records a feed entry for the current context user, built
 * through the feed factory. Reading converts entries into contracts whose responses are loaded
 * through CommentService. For the ByWho type, the contracts also carry the owning org's creator
 * and name.
 */
namespace RenneDor.Dornevik.BusinessServices
{
    using System.Collections.Generic;
    using RenneDor.Dornevik.DataEntities;
    using RenneDor.Dornevik.DataProvider;
    using RenneDor.Dornevik.BusinessServices.Extensions;
    using RenneDor.Dornevik.BusinessObjects;
    using RenneDor.Dornevik.BusinessObjects.Enumeration;
    using RenneDor.Dornevik.DataProvider.Enumeration;
    using RenneDor.Dornevik.BusinessServices.feed;

    /// <summary>
    /// 留言板相关业务
    /// </summary>
    public class MessageBoardService
    {
        private readonly IMessageBoardRepository messageBoardRepository;
        private readonly CommentService commentService;
        private readonly OrgService orgService;
        private readonly ContextService contextService;
        private readonly FeedService feedService;
        private readonly FeedStrategyFactory feedFactory;

        /// <summary>
        /// Leaves every dependency null; only the other constructor assigns them.
        /// </summary>
        public MessageBoardService()
        {
            
        }

        public MessageBoardService(IMessageBoardRepository messageBoardRepository,
                CommentService commentService,
                OrgService orgService,
                ContextService contextService,
                FeedService feedService,
                FeedStrategyFactory feedFactory)
        {
            this.messageBoardRepository = messageBoardRepository;
            this.commentService = commentService;
            this.orgService = orgService;
            this.contextService = contextService;
            this.feedService = feedService;
            this.feedFactory = feedFactory;
        }

        /// <summary>
        /// 获取留言条数
        /// </summary>
        public virtual int GetMsgCount(int id, MsgBoardType msgType)
        {
            return this.messageBoardRepository.GetMessageBoardCount(id, msgType);
        }

        /// <summary>
        /// 获取新留言条数
        /// </summary>
        public virtual int GetNewMsgCount(int toId, MessageType? msgType)
        {
            // A null msgType is passed to the repository as is.
            return this.messageBoardRepository.GetNewMessageBoardCount(toId, msgType);
        }

        /// <summary>
        /// 发表留言
        /// </summary>
        public virtual MessageBoard PublishMessageBoard(int fromId, int toId, string content, MsgBoardType msgType)
        {
            var ret = this.messageBoardRepository.PublishMessageBoard(fromId, toId, content, msgType);
		    // When the repository returns null, no feed is added and the null is returned to the
		    // caller.
		    if (ret != null)
		    {
						// Both user ids on the feed come from the context user, not from the
						// fromId argument.
						var feedParam = new FeedParam
						{
							FromUserID = this.contextService.User.ID,
							UserID = this.contextService.User.ID,
							messageBoard = ret
						};

						// The feed is addressed only to the message's recipient.
						var toUserids = new List<int>{toId};

						// ret.ID links the feed to the new message, and the factory builds the
						// ThingOnMessage strategy from feedParam.
						feedService.AddFeed(this.contextService.User.ID, this.contextService.User.RoleName, ret.ID, toUserids, FeedType.ThingOnMessage, feedFactory.create(FeedType.ThingOnMessage, feedParam));
          }

            return ret;
        }

        /// <summary>
        /// 获取留言
        /// </summary>
        public virtual List<MessageBoardContract> GetMessageBoard(int toId, int startIndex, int takeCount, MsgBoardType msgType)
        {
            //获取留言板
            List<MessageBoard> msgBoards = this.messageBoardRepository.GetMessageBoard(toId, startIndex, takeCount, msgType);
            OrgContract org = null;
            // The comment type decides where responses are read from and whether toId is treated
            // as an org id.
            CommentType commType = msgType.CheckCommentType();
            if (commType == CommentType.WhoMsgBoard) 
            {
              // Only for ByWho messages is toId looked up as an org. For any other type, org stays
              // null and the contracts get OrgCreator -1 and an empty OrgName.
              org = this.orgService.GetOrgByOrgId(toId);
            }

            //获取留言板合约
            return msgBoards.ConvertToMessageBoardContract(commType, this.commentService, org);
        }
        /// <summary>
        /// 删除留言
        /// </summary>
        public virtual bool DeleteMsgBoard(int msgId, MsgBoardType msgType)
        {
            return this.messageBoardRepository.DeleteMessageBoard(msgId, msgType);
        }

        /// <summary>
        /// 阅读留言
        /// </summary>
        public void UpdateMessageBoardReadStatus(int userId, int startIndex, int takeCount)
        {
            // Start index and count go to the repository unchanged, in the same paging form that
            // GetMessageBoard uses.
            this.messageBoardRepository.UpdateMessageBoardReadStatus(userId, startIndex, takeCount);
        }
    }
}
