using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class VisitedRepository : Repository, IVisitedRepository
    {
        public bool AddVisitor(Visited visitor)
        {
            throw new NotImplementedException();
        }

        public void DeleteVisitor(int userId, int visitedId)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<Visited> FindVisited(int userId, int type)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<Visited> FindVisitor(int userId, int type)
        {
            throw new NotImplementedException();
        }

        public List<Org> GetHotOrg(DateTime startDate, DateTime endDate, int count)
        {
            return new OrgRepository().Orgs("join (select CId, count(*) n from Visited where CIdType = @type and VisitedTime between @startDate and @endDate group by CId) v on v.CId = o.ID order by v.n desc, o.ID limit @count", new { startDate, endDate, count, type = (int)BusinessObjects.Enumeration.VisitedType.Org });
        }

        public List<User> GetHotUser(DateTime startDate, DateTime endDate, int count)
        {
            throw new NotImplementedException();
        }

        public List<Visited> GetTopVisitor(int userId, int type, int top)
        {
            throw new NotImplementedException();
        }

        public List<Visited> GetVisited(int userId, int type, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int GetVisitedCount(int userId, int type)
        {
            throw new NotImplementedException();
        }

        public int GetVisitedCount(int cId, int cidType, DateTime startDate, DateTime endDate)
        {
            throw new NotImplementedException();
        }

        public List<Visited> GetVisitor(int userId, int type, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int GetVisitorCount(int userId, int type)
        {
            throw new NotImplementedException();
        }

        public List<User> GetVisitorList(int userId, int type, int startIndex, int count)
        {
            throw new NotImplementedException();
        }
    }
}
