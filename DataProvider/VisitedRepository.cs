/*
 * Queries the Visited table, where UserId is the visitor and CId with CIdType is what was visited.
 * The Visitors and Visits constants hold the two base queries, newest first with ID breaking ties.
 * The paged methods append offset and limit to them, and the counts use the same filters. Hot-user
 * and visitor-list methods select ordered user IDs and pass them through UsersInOrder to keep that
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class VisitedRepository : Repository, IVisitedRepository
    {
        /// <summary>The visits to the user (@userId) of this type (@type).</summary>
        private const string Visitors = "select * from Visited where CId = @userId and CIdType = @type order by VisitedTime desc, ID desc";

        /// <summary>The visits made by the user (@userId) to objects of this type (@type).</summary>
        private const string Visits = "select * from Visited where UserId = @userId and CIdType = @type order by VisitedTime desc, ID desc";

        public bool AddVisitor(Visited visitor)
        {
            return Insert(visitor) > 0;
        }

        public void DeleteVisitor(int userId, int visitedId)
        {
            // Matching CId as well as ID means the delete only removes a visit made to that user;
            // a row with the same ID but another target is left alone.
            Execute("delete from Visited where ID = @visitedId and CId = @userId", new { userId, visitedId });
        }

        public IEnumerable<Visited> FindVisited(int userId, int type)
        {
            return Query<Visited>(Visits, new { userId, type });
        }

        public IEnumerable<Visited> FindVisitor(int userId, int type)
        {
            return Query<Visited>(Visitors, new { userId, type });
        }

        public List<Org> GetHotOrg(DateTime startDate, DateTime endDate, int count)
        {
            // A subquery counts each org's visits inside the dates (between includes both ends),
            // is joined to the OrgRepository query and ranks by count, breaking ties by org ID.
            return new OrgRepository().Orgs("join (select CId, count(*) n from Visited where CIdType = @type and VisitedTime between @startDate and @endDate group by CId) v on v.CId = o.ID order by v.n desc, o.ID limit @count", new { startDate, endDate, count, type = (int)BusinessObjects.Enumeration.VisitedType.Org });
        }

        public List<User> GetHotUser(DateTime startDate, DateTime endDate, int count)
        {
            // Groups by the visited user, not the visitor, and ties in count go to the most
            // recently visited; for example user 5 visited twice and user 9 once gives [5, 9].
            return UsersInOrder(Query<int>("select VisitedUserID from Visited where CIdType = @user and VisitedTime between @startDate and @endDate group by VisitedUserID order by count(*) desc, max(VisitedTime) desc limit @count",
                new { user = (int)CIdType.User, startDate, endDate, count }));
        }

        public List<Visited> GetTopVisitor(int userId, int type, int top)
        {
            // For each visitor the subquery keeps the latest row's ID and the visit count; joining
            // back returns that latest row, so each visitor appears once, ranked by how often they
            // came.
            return Query<Visited>("select v.* from Visited v join (select max(ID) as ID, count(*) as Times from Visited where CId = @userId and CIdType = @type group by UserId) t on t.ID = v.ID order by t.Times desc, v.VisitedTime desc limit @top", new { userId, type, top });
        }

        public List<Visited> GetVisited(int userId, int type, int startIndex, int count)
        {
            // startIndex is a row offset, not a page number: startIndex 10 with count 10 gives the
            // 11th to 20th visits.
            return Query<Visited>(Visits + " offset @startIndex limit @count", new { userId, type, startIndex, count });
        }

        public int GetVisitedCount(int userId, int type)
        {
            return Scalar<int>("select count(*) from Visited where UserId = @userId and CIdType = @type", new { userId, type });
        }

        public int GetVisitedCount(int cId, int cidType, DateTime startDate, DateTime endDate)
        {
            return Scalar<int>("select count(*) from Visited where CId = @cId and CIdType = @cidType and VisitedTime between @startDate and @endDate", new { cId, cidType, startDate, endDate });
        }

        public List<Visited> GetVisitor(int userId, int type, int startIndex, int count)
        {
            return Query<Visited>(Visitors + " offset @startIndex limit @count", new { userId, type, startIndex, count });
        }

        public int GetVisitorCount(int userId, int type)
        {
            return Scalar<int>("select count(*) from Visited where CId = @userId and CIdType = @type", new { userId, type });
        }

        public List<User> GetVisitorList(int userId, int type, int startIndex, int count)
        {
            // Grouping per visitor makes each appear once, latest visit first; paging here counts
            // visitors, not visits.
            return UsersInOrder(Query<int>("select UserId from Visited where CId = @userId and CIdType = @type group by UserId order by max(VisitedTime) desc, max(ID) desc offset @startIndex limit @count",
                new { userId, type, startIndex, count }));
        }

        /// <summary>The users with these ids, in the order of the ids.</summary>
        private List<User> UsersInOrder(List<int> ids)
        {
            // The any() filter returns users in no set order, hence the reordering below.
            var users = Users("where u.ID = any(@ids)", new { ids = ids.ToArray() });
            // Rebuilds the list in the order of ids; an ID with no user row makes First throw.
            return ids.Select(id => users.First(u => u.ID == id)).ToList();
        }
    }
}
