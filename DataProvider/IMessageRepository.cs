using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 站内消息（Message）的数据访问
    /// </summary>
    public interface IMessageRepository
    {
        /// <summary>Stores the message as given (FromId, ToId, Subject, Content, Type, SendDate, ExpireDate, IsNew, IsDelete).</summary>
        void AddMessage(Message message);

        /// <summary>Marks the messages with these ids as read (IsNew = false).</summary>
        void ChangeMessageState(int[] messageIds);

        /// <summary>Deletes the messages with these ids (IsDelete = true, which the lists and counts skip); true when at least one row changed.</summary>
        bool DeleteMessage(int[] messageIds);

        /// <summary>The messages sent to userId (ToId) that are not deleted, only of this Type when type has a value, newest first (SendDate), paged by startIndex and count.</summary>
        List<Message> GetMessage(int userId, int? type, int startIndex, int count);

        /// <summary>Counts exactly the messages GetMessage lists for userId and type.</summary>
        int GetMessageCount(int userId, int? type);

        /// <summary>Counts the unread (IsNew) messages among those GetMessage lists for userId and type.</summary>
        int GetNewMessageCount(int userId, int? type);
    }
}
