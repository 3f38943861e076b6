using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 留言板 (MessageBoard) 数据访问。A message is on the board of toId of kind msgType (MsgBoardType.ByWho: an org's board, else a user's); lists are newest first (SentDate).
    /// </summary>
    public interface IMessageBoardRepository
    {
        int GetMessageBoardCount(int toId, MsgBoardType msgType);

        /// <summary>Number of unread (IsNew) messages on toId's board; a null msgType counts those of a user's board (any kind but ByWho), since a user and an org may share an id.</summary>
        int GetNewMessageBoardCount(int toId, MessageType? msgType);

        /// <summary>Stores a new unread message from fromId on toId's board of this kind, sent now, and returns it with its ID.</summary>
        MessageBoard PublishMessageBoard(int fromId, int toId, string content, MsgBoardType msgType);

        List<MessageBoard> GetMessageBoard(int toId, int startIndex, int count, MsgBoardType msgType);

        bool DeleteMessageBoard(int msgId, MsgBoardType msgType);

        /// <summary>Marks as read (IsNew = false) the messages on the user's board (any kind but ByWho) in the page startIndex, count (newest first).</summary>
        void UpdateMessageBoardReadStatus(int userId, int startIndex, int count);
    }
}
