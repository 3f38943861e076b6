using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class MessageRepository : Repository, IMessageRepository
    {
        public void AddMessage(Message message)
        {
            throw new NotImplementedException();
        }

        public void ChangeMessageState(int[] messageIds)
        {
            throw new NotImplementedException();
        }

        public bool DeleteMessage(int[] messageIds)
        {
            throw new NotImplementedException();
        }

        public List<Message> GetMessage(int userId, int? type, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int GetMessageCount(int userId, int? type)
        {
            throw new NotImplementedException();
        }

        public int GetNewMessageCount(int userId, int? type)
        {
            throw new NotImplementedException();
        }
    }
}
