/*
 * Stores and reads a user's received messages; every read goes through the Received filter, so
 * soft-deleted messages vanish from lists and counts alike.
 */
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class MessageRepository : Repository, IMessageRepository
    {
        /// <summary>The messages to userId that are not deleted, of this type when it has a value.</summary>
        private const string Received = "where ToId = @userId and not IsDelete and (@type is null or Type = @type)";

        public void AddMessage(Message message)
        {
            Insert(message);
        }

        public void ChangeMessageState(int[] messageIds)
        {
            Execute("update Message set IsNew = false where ID = any(@messageIds)", new { messageIds });
        }

        public bool DeleteMessage(int[] messageIds)
        {
            // Deleting only sets IsDelete, so rows stay in the table and Received hides them; true
            // when any row was flagged.
            return Execute("update Message set IsDelete = true where ID = any(@messageIds)", new { messageIds }) > 0;
        }

        public List<Message> GetMessage(int userId, int? type, int startIndex, int count)
        {
            // A null type lists every type; ID desc orders messages sent at the same time, so
            // pages don't overlap.
            return Query<Message>("select * from Message " + Received + " order by SendDate desc, ID desc offset @startIndex limit @count", new { userId, type, startIndex, count });
        }

        public int GetMessageCount(int userId, int? type)
        {
            return Scalar<int>("select count(*) from Message " + Received, new { userId, type });
        }

        public int GetNewMessageCount(int userId, int? type)
        {
            // Same filter plus IsNew, so the result never exceeds GetMessageCount for the same
            // arguments.
            return Scalar<int>("select count(*) from Message " + Received + " and IsNew", new { userId, type });
        }
    }
}
