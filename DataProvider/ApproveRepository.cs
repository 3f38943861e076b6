using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class ApproveRepository : Repository, IApproveRepository
    {
        public bool Exist(int fromUserId, int toUserId, int type)
        {
            throw new NotImplementedException();
        }

        public List<Approve> GetApprovesByToId(int toUserId, int pageSize, int pageCount)
        {
            throw new NotImplementedException();
        }

        public void UpdateOperate(int msgId, int operate)
        {
            throw new NotImplementedException();
        }

        public List<Approve> FriendMessages(int toUserId, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public List<Approve> GetJoinMessage(int toUserId, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int MessagesCount(int toUserId)
        {
            throw new NotImplementedException();
        }

        public int NewMessageCount(int toUserId)
        {
            throw new NotImplementedException();
        }

        public void UpdateIsNew(int toUserId)
        {
            throw new NotImplementedException();
        }

        public List<Approve> GetMessagesByType(int toUserId, byte type)
        {
            throw new NotImplementedException();
        }

        public void Insert(Approve approve)
        {
            Insert<Approve>(approve);
        }

        public int GetApproveCountByToId(int toUserId)
        {
            throw new NotImplementedException();
        }

        public int GetNewApproveCountByToId(int toUserId)
        {
            throw new NotImplementedException();
        }

        public void ChangeStatus(int msgId, bool isNew)
        {
            throw new NotImplementedException();
        }

        public void Delete(int msgId)
        {
            throw new NotImplementedException();
        }

        public Approve GetMessagesInfo(int toUserId)
        {
            return Single<Approve>("select * from Approve where ToUserID = @toUserId order by SentDate desc, ID desc limit 1", new { toUserId });
        }
    }
}
