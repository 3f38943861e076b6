using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 访问记录（Visited：UserId 访问了 CId/CIdType 所指的对象）的数据访问
    /// </summary>
    public interface IVisitedRepository
    {
        bool AddVisitor(Visited visitor);

        /// <summary>Deletes the visit record with this id from the visitors of userId (CId = userId).</summary>
        void DeleteVisitor(int userId, int visitedId);

        /// <summary>Every visit made by the user (UserId = userId) to objects of this CIdType, newest first (VisitedTime).</summary>
        IEnumerable<Visited> FindVisited(int userId, int type);

        /// <summary>Every visit to the user (CId = userId, CIdType = type), newest first (VisitedTime).</summary>
        IEnumerable<Visited> FindVisitor(int userId, int type);

        /// <summary>The orgs with the most visits (CId = org id, CIdType = (int)VisitedType.Org) whose VisitedTime lies between startDate and endDate, most visited first, at most count.</summary>
        List<Org> GetHotOrg(DateTime startDate, DateTime endDate, int count);

        /// <summary>The users with the most visits to their pages (VisitedUserID, CIdType = (int)CIdType.User) whose VisitedTime lies between startDate and endDate, most visited first, at most count; each User with its GameRole, Profile and Contact.</summary>
        List<User> GetHotUser(DateTime startDate, DateTime endDate, int count);

        /// <summary>The visitors of the user (CId = userId, CIdType = type) who came most often: one record per visitor (the latest), most visits first, at most top.</summary>
        List<Visited> GetTopVisitor(int userId, int type, int top);

        /// <summary>The visits made by the user (UserId = userId) to objects of this CIdType, newest first, paged by startIndex and count.</summary>
        List<Visited> GetVisited(int userId, int type, int startIndex, int count);

        /// <summary>Counts exactly the visits GetVisited lists for the user and type.</summary>
        int GetVisitedCount(int userId, int type);

        /// <summary>Counts the visits to the object (CId = cId, CIdType = cidType) whose VisitedTime lies between startDate and endDate.</summary>
        int GetVisitedCount(int cId, int cidType, DateTime startDate, DateTime endDate);

        /// <summary>The visits to the user (CId = userId, CIdType = type), newest first, paged by startIndex and count.</summary>
        List<Visited> GetVisitor(int userId, int type, int startIndex, int count);

        /// <summary>Counts exactly the visits GetVisitor lists for the user and type.</summary>
        int GetVisitorCount(int userId, int type);

        /// <summary>The users who visited the user (CId = userId, CIdType = type), each once, latest visit first, paged by startIndex and count; each User with its GameRole, Profile and Contact.</summary>
        List<User> GetVisitorList(int userId, int type, int startIndex, int count);
    }
}
