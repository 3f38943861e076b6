/*
 * Manages friendships between users through the friend repository: it sends invitation mails and
 * creates, counts, lists, confirms and deletes friendship records. The listing methods turn each
 * Friendship into an account contract built from its FriendUser. Invite and Through read the
 * current user from the context service, so they need a signed-in user in that context. Through
 * also posts a JoinFriend feed entry produced by the feed strategy factory.
 */
using System;
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects;

using RenneDor.Dornevik.DataProvider;
using RenneDor.Dornevik.Core.Common;
using RenneDor.Dornevik.BusinessServices.feed;
using RenneDor.Dornevik.BusinessServices.mail;
using RenneDor.Dornevik.BusinessServices.EventMessages;
using RenneDor.Dornevik.Core.EventMessages;
using RenneDor.Dornevik.MailModule;
using Ninject;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.BusinessServices.Extensions;
using RenneDor.Dornevik.BusinessObjects.Enumeration;


namespace RenneDor.Dornevik.BusinessServices {
    /// <summary>
    /// 好友服务
    /// </summary>
    public class FriendService {

        private readonly IFriendRepository friendRepository;
        private readonly FeedService feedService;
        private readonly FeedStrategyFactory feedFactory;
        private readonly EMailService eMailService;
        private readonly ContextService contextService;
        private readonly MessageBus bus;

        public FriendService() { }
        public FriendService(
            IFriendRepository friendRepository,
            FeedService feedService,
            FeedStrategyFactory feedFactory,
            ContextService contextService,
            EMailService eMailService,
            MessageBus bus) {

            this.friendRepository = friendRepository;
            this.feedService = feedService;
            this.feedFactory = feedFactory;
            this.contextService = contextService;
            this.eMailService = eMailService;
            this.bus = bus;
        }

                /// <summary>
        /// 邀请邮件
        /// </summary>
        /// <param name="eMailContact"></param>      
        public virtual bool Invite(string eMailContact, string type)
        {

            // One MailParam is built per address. All of them are handed to the mail service in a
            // single Send call after the loop.
            List<BusinessServices.Mail.MailParam> mailParams = new List<BusinessServices.Mail.MailParam>();

            eMailContact = eMailContact.Replace(";", ",");
            eMailContact = eMailContact.Replace("；", ",");
            eMailContact = eMailContact.Replace("，", ",");

            // Splits on a literal comma, so the case option has no effect on the result.
            string[] contact = System.Text.RegularExpressions.Regex.Split(eMailContact, ",", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // Only failures inside this block turn into a false result, such as a missing context
            // user or an error from Send. The replacing and splitting above run outside it.
            try
            {
                foreach (var item in contact)
                {
                    string target = item;

                    // For type "qq" each entry is used as the local part and a fixed mail domain
                    // is appended. Any other type uses the entry as a complete address.
                    if (type == "qq")
                    {
                        target = item + "@qq.com";
                    }

                    BusinessServices.Mail.MailParam mailParam = new BusinessServices.Mail.MailParam()
                    {
                        Category = BusinessServices.mail.MailCategory.Invite,
                        ToAddress = target,
                        UserID = contextService.User.ID,
                        UserName = contextService.User.TrueName,
                    };

                    mailParams.Add(mailParam);
                }

                eMailService.Send(mailParams);

                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Returns without change when a record already exists for this pair, so repeated calls do
        /// not add duplicates. The new record starts unconfirmed with an empty note. ConfirmDate is
        /// filled with the creation time rather than left unset.
        /// </summary>
        public virtual void AddFriend(int userID, int friendID) {

            if (Exist(userID, friendID))
                return;

            var model = new Friendship();
		        model.UserId = userID;
		        model.FriendId = friendID;
		        model.ConfirmDate = DateTime.Now;
		        model.CreateDate = DateTime.Now;
		        model.IsConfirmed = false;
		        model.Note = string.Empty;
        friendRepository.AddFriendship(model);
        }

        public virtual bool Exist(int userID, int friendID) {
            return friendRepository.Exist(userID, friendID);
        }

        /// <summary>
        /// A null or empty name counts every friend of the user, and a non-empty name uses the
        /// name-filtered count. This matches the branch in the paged GetFriendsByUserID overload,
        /// so a total and its pages come from the same kind of query.
        /// </summary>
        public virtual int GetFriendsCount(int userId, string friendName)
        {
            int count = 0;
            // 如果没有按用户名查询，则查询全部好友列表
            if (string.IsNullOrEmpty(friendName))
            {
                count = friendRepository.GetFriendsCount(userId);
            }
            else
            {
                count = friendRepository.GetFriendsCountByFriendName(userId, friendName);
            }
            return count;
        }
        /// <summary>
        /// Keyword filtering is done by the repository. Each returned friendship contributes its
        /// FriendUser converted to an account contract, in the order the repository returns them.
        /// </summary>
        public virtual List<AccountContract> GetFriendsByUserID(int userID, string keyword)
        {
            var onoFriendContracts = new List<AccountContract>();

            List<Friendship> friends = friendRepository.GetFriends(userID, keyword);
            foreach (Friendship friend in friends)
            {
                onoFriendContracts.Add(friend.FriendUser.ConverToAccountContract());
            }
            return onoFriendContracts;
        }

        public virtual List<AccountContract> GetFriendsByUserID(int userID) {
            var onoFriendContracts = new List<AccountContract>();

            List<Friendship> friends = friendRepository.GetFriends(userID);
            foreach (Friendship friend in friends) {
                onoFriendContracts.Add( friend.FriendUser.ConverToAccountContract());
            }
            return onoFriendContracts;
        }

        /// <summary>
        /// Delegates with an empty name, which the four-argument overload treats as the unfiltered
        /// case.
        /// </summary>
        public virtual List<AccountContract> GetFriendsByUserID(int userId, int startIndex, int count) {
            return GetFriendsByUserID(userId, string.Empty, startIndex, count);
        }

        /// <summary>
        /// Chooses between the unfiltered and the name-filtered paged query depending on whether
        /// friendName is null or empty. startIndex and count are passed to the repository
        /// unchanged. Each friendship's FriendUser is then converted to an account contract.
        /// </summary>
        public virtual List<AccountContract> GetFriendsByUserID(int userId, string friendName, int startIndex, int count) {
            var onoFriendContracts = new List<AccountContract>();

            List<Friendship> friends=null ;
                // 如果没有按用户名查询，则查询全部好友列表
            if(string.IsNullOrEmpty(friendName))
            {
                friends = friendRepository.GetFriends(userId, startIndex, count);
            }
            else
            {
                friends = friendRepository.GetFriendsByFriendNameAndUserId(userId,friendName,startIndex,count);
            }

            foreach (Friendship friend in friends) {
                onoFriendContracts.Add( friend.FriendUser.ConverToAccountContract());
            }
            return onoFriendContracts;
        }

        public virtual bool IsFriend(int userID, int friendID) {
            return friendRepository.IsFriend(userID, friendID);
        }
        public virtual void Delete(int userID, int friend) {
            friendRepository.Delete(userID, friend);
        }
        /// <summary>
        /// The repository update runs first, and then a JoinFriend feed entry is added for userID
        /// with friendID as the related user. The strategy receives userID as FromUserID and
        /// friendID as UserID. The feed's role name is taken from the current context user, not
        /// looked up from userID.
        /// </summary>
        public virtual void Through(int userID, int friendID, string note) {
            
            friendRepository.Through(userID, friendID, note);
            feedService.AddFeed(userID, contextService.User.RoleName, friendID, FeedType.JoinFriend,
                                feedFactory.create(FeedType.JoinFriend, new FeedParam()
                                {
                                    FromUserID = userID,
                                    UserID = friendID
                                })
                               );

        }
    }
}
