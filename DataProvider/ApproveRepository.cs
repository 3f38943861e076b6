/*
 * Reads and writes Approve rows, each sent from one user (FromUserID) to another (ToUserID) and
 * carrying a Type, an IsNew flag and an IsDeleted flag. Every method returning a list goes through
 * Approves, which adds an optional type filter and a page clause to one fixed query, then loads
 * every sender with a single Users call. Exist and both counts skip rows with IsDeleted set, and
 * Delete only sets that flag, so rows are never removed here.
 */
using System.Collections.Generic;
using System.Linq;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class ApproveRepository : Repository, IApproveRepository
    {
        public bool Exist(int fromUserId, int toUserId, int type)
        {
            // A row flagged by Delete no longer makes this true, even with the same sender,
            // receiver and type.
            return Scalar<bool>("select exists(select 1 from Approve where FromUserID = @fromUserId and ToUserID = @toUserId and Type = @type and not IsDeleted)", new { fromUserId, toUserId, type });
        }

        public List<Approve> GetApprovesByToId(int toUserId, int pageSize, int pageCount)
        {
            // The empty filter returns every type. pageCount is a zero-based page number: pageSize
            // 10 with pageCount 2 gives offset 20, so rows 21 to 30 come back.
            return Approves("", "offset @startIndex limit @pageSize", new { toUserId, pageSize, startIndex = pageSize * pageCount });
        }

        public void UpdateOperate(int msgId, int operate)
        {
            Execute("update Approve set Operate = @operate where ID = @msgId", new { msgId, operate });
        }

        public List<Approve> FriendMessages(int toUserId, int startIndex, int count)
        {
            // Here startIndex is a row offset rather than a page number: startIndex 20 with count
            // 10 returns rows 21 to 30 of the add-friend rows.
            return Approves(ByType, "offset @startIndex limit @count", new { toUserId, type = (byte)ApproveType.AddFriend, startIndex, count });
        }

        public List<Approve> GetJoinMessage(int toUserId, int startIndex, int count)
        {
            return Approves(ByType, "offset @startIndex limit @count", new { toUserId, type = (byte)ApproveType.AddOrg, startIndex, count });
        }

        public int MessagesCount(int toUserId)
        {
            return GetApproveCountByToId(toUserId);
        }

        public int NewMessageCount(int toUserId)
        {
            return GetNewApproveCountByToId(toUserId);
        }

        public void UpdateIsNew(int toUserId)
        {
            // Clears IsNew on every row addressed to the user, deleted ones included, so
            // GetNewApproveCountByToId returns zero right after.
            Execute("update Approve set IsNew = false where ToUserID = @toUserId", new { toUserId });
        }

        public List<Approve> GetMessagesByType(int toUserId, byte type)
        {
            // No page clause, so every live row of that type comes back in one list.
            return Approves(ByType, "", new { toUserId, type });
        }

        public void Insert(Approve approve)
        {
            Insert<Approve>(approve);
        }

        public int GetApproveCountByToId(int toUserId)
        {
            return Scalar<int>("select count(*) from Approve where ToUserID = @toUserId and not IsDeleted", new { toUserId });
        }

        public int GetNewApproveCountByToId(int toUserId)
        {
            return Scalar<int>("select count(*) from Approve where ToUserID = @toUserId and not IsDeleted and IsNew", new { toUserId });
        }

        public void ChangeStatus(int msgId, bool isNew)
        {
            Execute("update Approve set IsNew = @isNew where ID = @msgId", new { msgId, isNew });
        }

        public void Delete(int msgId)
        {
            // Soft delete: the row stays, but Exist, both counts and Approves skip it, while
            // UpdateOperate and ChangeStatus can still change it by ID.
            Execute("update Approve set IsDeleted = true where ID = @msgId", new { msgId });
        }

        public Approve GetMessagesInfo(int toUserId)
        {
            // Picks from every row for the user, deleted ones included; ID breaks ties on SentDate
            // so the same row wins each time.
            return Single<Approve>("select * from Approve where ToUserID = @toUserId order by SentDate desc, ID desc limit 1", new { toUserId });
        }

        /// <summary>
        /// Begins with a space and "and" because Approves appends it directly after "not
        /// IsDeleted".
        /// </summary>
        private const string ByType = " and Type = @type";

        /// <summary>The not deleted approves to toUserId that match filter, newest first, each with FromUser (and its GameRole).</summary>
        private List<Approve> Approves(string filter, string page, object param)
        {
            // ID desc after SentDate gives equal dates a fixed order, so offset paging neither
            // repeats nor skips a row between pages.
            var approves = Query<Approve>("select * from Approve where ToUserID = @toUserId and not IsDeleted" + filter + " order by SentDate desc, ID desc " + page, param);
            // One Users call serves all senders; Distinct keeps each ID once when a user sent
            // several rows.
            var users = Users("where u.ID = any(@ids)", new { ids = approves.Select(a => a.FromUserID).Distinct().ToArray() });
            foreach (var approve in approves)
            {
                // FirstOrDefault leaves FromUser null when Users returns no row for that sender.
                approve.FromUser = users.FirstOrDefault(u => u.ID == approve.FromUserID);
            }
            return approves;
        }
    }
}
