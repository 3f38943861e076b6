using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 请求/系统通知 (Approve) 数据访问。Each Approve returned comes with FromUser (and its GameRole). Lists skip deleted rows and are newest first (SentDate).
    /// </summary>
    public interface IApproveRepository
    {
        /// <summary>True when a not deleted approve of this Type from fromUserId to toUserId exists.</summary>
        bool Exist(int fromUserId, int toUserId, int type);

        /// <summary>Approves addressed to toUserId, newest first, pageSize of them after the pageCount pages already shown (offset pageSize * pageCount).</summary>
        List<Approve> GetApprovesByToId(int toUserId, int pageSize, int pageCount);

        void UpdateOperate(int msgId, int operate);

        /// <summary>Add-friend approves (ApproveType.AddFriend) addressed to toUserId, newest first, paged by startIndex and count.</summary>
        List<Approve> FriendMessages(int toUserId, int startIndex, int count);

        /// <summary>Join-org approves (ApproveType.AddOrg) addressed to toUserId, newest first, paged by startIndex and count.</summary>
        List<Approve> GetJoinMessage(int toUserId, int startIndex, int count);

        int MessagesCount(int toUserId);

        /// <summary>Number of unread (IsNew) approves addressed to toUserId.</summary>
        int NewMessageCount(int toUserId);

        /// <summary>Marks every approve addressed to toUserId as read (IsNew = false).</summary>
        void UpdateIsNew(int toUserId);

        /// <summary>Approves of this Type addressed to toUserId, newest first.</summary>
        List<Approve> GetMessagesByType(int toUserId, byte type);

        /// <summary>Stores the approve and sets its ID.</summary>
        void Insert(Approve approve);

        /// <summary>Counts exactly the approves that GetApprovesByToId lists.</summary>
        int GetApproveCountByToId(int toUserId);

        /// <summary>Number of unread (IsNew) approves addressed to toUserId.</summary>
        int GetNewApproveCountByToId(int toUserId);

        void ChangeStatus(int msgId, bool isNew);

        /// <summary>Marks the approve deleted (IsDeleted = true).</summary>
        void Delete(int msgId);

        /// <summary>The newest approve addressed to toUserId, deleted or not (the caller checks IsNew, Type and IsDeleted), null if none.</summary>
        Approve GetMessagesInfo(int toUserId);
    }
}
