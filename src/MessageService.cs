/*
 * Works with two stores of user messages. Approve records, such as friend requests and system
 * letters, live in the approve repository; general messages live in the message repository.
 * Methods mostly delegate to the matching repository and convert approves to MessageContract
 * objects where a contract list is returned. New approve records get their text from the template
 * service and start as new and not deleted. ToUsersMessage uses this path to post a system letter
 * to a user's own inbox unless a new one is still pending.
 */
using System;
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.TemplateEngine;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider;
using RenneDor.Dornevik.Core.Common;
using RenneDor.Dornevik.BusinessServices.Extensions;
using RenneDor.Dornevik.DataProvider.Enumeration;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using Ninject.Modules;

namespace RenneDor.Dornevik.BusinessServices
{
    public class MessageService
    {
        private readonly IApproveRepository approveRepository;
        private readonly TemplateService templateService;
        private readonly IMessageRepository messageRepository;

        public MessageService()
        {
        }

        public MessageService(IMessageRepository messageRepository, IApproveRepository approveRepository, TemplateService templateService)
        {
            this.approveRepository = approveRepository;
            this.templateService = templateService;
            this.messageRepository = messageRepository;
        }

        public virtual bool IsExist(int userID, int friendID)
        {
            // Checks only the AddFriend type, so approves of other types between the same pair are
            // ignored.
            return approveRepository.Exist(userID, friendID, (byte)ApproveType.AddFriend);
        }

        public List<MessageContract> GetApproves(int userId, int pageSize, int pageCount)
        {
            var messages = new List<MessageContract>();

            // pageSize and pageCount go to the repository as given. Each returned approve becomes
            // one contract, in repository order.
            var approves = approveRepository.GetApprovesByToId(userId, pageSize, pageCount);

            foreach (Approve approve in approves)
            {
                messages.Add(approve.ToMessageContract());
            }

            return messages;
        }

        public void UpdateOperate(int msgId, int operate)
        {
            approveRepository.UpdateOperate(msgId, operate);
        }

        public List<Approve> FriendMessages(int toUserId, int starIndex, int CountSize)
        {
            return approveRepository.FriendMessages(toUserId, starIndex, CountSize);
        }

        public List<MessageContract> GetJoinMessage(int toUserId, int currentCount, int CountSize)
        {
            var result = approveRepository.GetJoinMessage(toUserId, currentCount, CountSize);
            var messages = new List<MessageContract>();
            foreach (Approve approve in result)
            {
                messages.Add(approve.ToMessageContract());
            }
            return messages;
        }

        public int MessagesCount(int toUserId)
        {
            return approveRepository.MessagesCount(toUserId);
        }


        public int NewMessageCount(int toUserId)
        {
            return approveRepository.NewMessageCount(toUserId);
        }


        public void UpdateIsNewByToUserId(int userId)
        {
            approveRepository.UpdateIsNew(userId);
        }

        public IList<MessageContract> GetFriendRequestMessage(AccountContract currentUser)
        {
           // Loads the current user's AddFriend approves and converts each one with ConvertAll
           // into a list of contracts.
           return  approveRepository.GetMessagesByType(currentUser.ID, (byte)ApproveType.AddFriend).ConvertAll<MessageContract>(m => m.ToMessageContract());
        }

        /// <summary>
        /// The template is rendered at insert time, so the stored content is the generated text,
        /// not the template. The record is stamped with the local time and marked new and not
        /// deleted.
        /// </summary>
        public virtual void InsertMessage(AccountContract currentUser,int toUserID, TemplateContract msgTemplate,ApproveType msgType)
        {
            var approve = new Approve()
            {
                Content = templateService.Generate(msgTemplate),
                FromUserID = currentUser.ID,
                IsDeleted = false,
                SentDate = DateTime.Now,
                ToUserID = toUserID,
                Type = (byte)msgType,
                IsNew = true,
            };
            approveRepository.Insert(approve);
        }


        public virtual int GetApproveCountByToId(int toId)
        {
            return approveRepository.GetApproveCountByToId(toId);
        }

        public virtual int GetNewApproveCountByToId(int toId)
        {
            return approveRepository.GetNewApproveCountByToId(toId);
        }

        public void UpdateStatus(int msgID, bool isNew)
        {
            approveRepository.ChangeStatus(msgID, isNew);
        }

        public void DeleteApprove(int msgID)
        {
            approveRepository.Delete(msgID);
        }

        public bool HasSendMessage(int fromUserId, int toUserId, int type)
        {
            return approveRepository.Exist(fromUserId,toUserId,type);
        }

        public virtual void ToUsersMessage(AccountContract account)
        {
            // Returns early when the SendLetter setting is off, so no record is read or written.
            if (!AppSettings.SendLetter)
                return; 
            var approve = approveRepository.GetMessagesInfo(account.ID);
            // A letter is inserted unless the record found is still a new, undeleted UsersMsg. For
            // example, a null result, a read record or a record of another type all lead to a new
            // letter. The account is both sender and recipient.
            if (approve == null || !(approve.IsNew && approve.Type == (byte)ApproveType.UsersMsg && !approve.IsDeleted))
            {
                var msgTemplate = new TemplateContract("ProfileSystemMessageTemplate");
                // These parameters fill the ProfileSystemMessageTemplate when InsertMessage
                // renders it. The user ID is passed as text because the parameter values are
                // strings.
                msgTemplate.Parameters.Add("UserName", account.TrueName);
                msgTemplate.Parameters.Add("UserID",account.ID.ToString());

                InsertMessage(account, account.ID, msgTemplate, ApproveType.UsersMsg);
            }
        }

        public virtual int GetNewMessageCount(AccountContract currentUser, MessageType? type)
        {
           // The nullable enum is cast to int?, so a null type reaches the repository as null.
           return messageRepository.GetNewMessageCount(currentUser.ID, (int?)type);
        }
        public int GetMessageCount(AccountContract currentUser, MessageType? type)
        {
            return messageRepository.GetMessageCount(currentUser.ID, (int?)type);
        }
        public List<Message> GetMessage(AccountContract currentUser, MessageType? type, int startIndex,int takeCount)
        {
            return messageRepository.GetMessage(currentUser.ID, (int?)type, startIndex, takeCount);
        }
    
        public bool DeleteMessage(int[] messageIds)
        {
           return messageRepository.DeleteMessage(messageIds);
        }
        /// <summary>
        /// Wraps the single ID in a one-element array and reuses the batch delete, returning its
        /// result.
        /// </summary>
        public bool DeleteMessage(int  messageId)
        {
           return messageRepository.DeleteMessage(new int[]{messageId});
        }
        public void ChangeMessageState(int[] messageIds) {
            messageRepository.ChangeMessageState(messageIds);
        }
        /// <summary>
        /// Wraps the single ID in a one-element array so the batch state change handles it.
        /// </summary>
        public void ChangeMessageState(int messageId) {
            messageRepository.ChangeMessageState(new int[] { messageId });
        }
        public void AddMessage(Message message) { 
         messageRepository.AddMessage(message);
        }
    }
}
