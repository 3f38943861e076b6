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
            throw new NotImplementedException();
        }

        public int GetNewMessageBoardCount(int toId, MessageType? msgType)
        {
            throw new NotImplementedException();
        }

        public MessageBoard PublishMessageBoard(int fromId, int toId, string content, MsgBoardType msgType)
        {
            throw new NotImplementedException();
        }

        public List<MessageBoard> GetMessageBoard(int toId, int startIndex, int count, MsgBoardType msgType)
        {
            throw new NotImplementedException();
        }

        public bool DeleteMessageBoard(int msgId, MsgBoardType msgType)
        {
            throw new NotImplementedException();
        }

        public void UpdateMessageBoardReadStatus(int userId, int startIndex, int count)
        {
            throw new NotImplementedException();
        }
    }
}
