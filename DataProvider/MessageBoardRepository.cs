/*
 * Keeps message-board posts addressed to a target (ToId) and split by MsgBoardType: posting,
 * paging, counting, deleting and marking read. Posts start new, and UpdateMessageBoardReadStatus
 * moves them to read one page at a time.
 */
using System;
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class MessageBoardRepository : Repository, IMessageBoardRepository
    {
        public int GetMessageBoardCount(int toId, MsgBoardType msgType)
        {
            return Scalar<int>("select count(*) from MessageBoard where ToId = @toId and MsgBoardType = @msgType", new { toId, msgType = (int)msgType });
        }

        public int GetNewMessageBoardCount(int toId, MessageType? msgType)
        {
            // AND binds before OR, so a null msgType counts new posts of every type but
            // MsgBoardType.ByWho, while a given msgType counts new posts of that type only, ByWho
            // included when it is asked for.
            return Scalar<int>("select count(*) from MessageBoard where ToId = @toId and IsNew and (@msgType is null and MsgBoardType <> @org or MsgBoardType = @msgType)",
                new { toId, msgType = (int?)msgType, org = (int)MsgBoardType.ByWho });
        }

        public MessageBoard PublishMessageBoard(int fromId, int toId, string content, MsgBoardType msgType)
        {
            // IsNew starts true, so the post counts as new until a read page reaches it.
            var message = new MessageBoard { FromUser = fromId, ToId = toId, Content = content, MsgBoardType = (int)msgType, SentDate = DateTime.Now, IsNew = true };
            Insert(message);
            return message;
        }

        public List<MessageBoard> GetMessageBoard(int toId, int startIndex, int count, MsgBoardType msgType)
        {
            return Query<MessageBoard>("select * from MessageBoard where ToId = @toId and MsgBoardType = @msgType order by SentDate desc, ID desc offset @startIndex limit @count", new { toId, startIndex, count, msgType = (int)msgType });
        }

        public bool DeleteMessageBoard(int msgId, MsgBoardType msgType)
        {
            // Both id and type must match, so a post of another type stays; true when a row was
            // removed.
            return Execute("delete from MessageBoard where ID = @msgId and MsgBoardType = @msgType", new { msgId, msgType = (int)msgType }) > 0;
        }

        public void UpdateMessageBoardReadStatus(int userId, int startIndex, int count)
        {
            // Marks read exactly the page of non-ByWho posts in SentDate desc, ID desc order; e.g.
            // startIndex 10, count 10 marks the 11th to 20th newest.
            Execute("update MessageBoard set IsNew = false where ID in (select ID from MessageBoard where ToId = @userId and MsgBoardType <> @org order by SentDate desc, ID desc offset @startIndex limit @count)",
                new { userId, startIndex, count, org = (int)MsgBoardType.ByWho });
        }
    }
}
