/*
 * Records visits between users or other targets and reads them back. Writes and counts go to
 * IVisitedRepository, and row lists are mapped to VisitedContract, AccountContract or OrgContract.
 * AddVisitor(int, int, CIdType) fills the visitor and visited names through AccountService before
 * storing, so it needs the full constructor, while the repository-only constructor serves the
 * plain reads and writes. The hot user and hot org queries ask for top entries over a window from
 * DateTimeExtension.Yesterday to now.
 */
using RenneDor.Dornevik.BusinessObjects;
using System.Collections.Generic;
using RenneDor.Dornevik.DataProvider;
using System.Linq;
using System;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.BusinessServices.Extensions;
using RenneDor.Dornevik.BusinessObjects.Enumeration;

namespace RenneDor.Dornevik.BusinessServices
{
    /// <summary>
    ///     访问服务接口
    /// </summary>
    public class VisitedService
    {
        private readonly IVisitedRepository visitedRepository;
        private readonly AccountService accountService;
        private readonly OrgService orgService;
        private readonly BlogService blogService;
        /// <summary>
        /// Leaves every dependency unset, including visitedRepository, which all methods read.
        /// </summary>
        public VisitedService()
        {
        }
        public VisitedService(IVisitedRepository visitedRepository,AccountService accountService,OrgService orgService,BlogService blogService)
        {
            this.visitedRepository = visitedRepository;
            this.accountService = accountService;
            this.orgService = orgService;
            this.blogService = blogService;
        }

        //添加访客
        public virtual bool AddVisitor(int fromId, int toId, CIdType type)
        {
            // Builds the row from IDs: both names are looked up by user ID at call time, CId
            // repeats toId, and the time is local DateTime.Now. For example, fromId 5 visiting
            // toId 9 stores UserId 5, VisitedUserID 9 and CId 9.
            Visited visitor = new Visited();
            visitor.UserId = fromId;
            visitor.UserName = accountService.GetRoleNameByUserId(fromId);
            visitor.VisitedUserID = toId;
            visitor.VisitedUserName = accountService.GetRoleNameByUserId(toId);
            visitor.CId = toId;
            visitor.CIdType = (int)type;
            visitor.VisitedTime = DateTime.Now;
            return AddVisitor(visitor);
        }
        /// <summary>
        /// Stores the given row as it is; no field is filled or checked here.
        /// </summary>
        public bool AddVisitor(Visited visitor)
        {
            return visitedRepository.AddVisitor(visitor);
        }

        /// <summary>
        /// accountService, orgService and blogService stay unset, so only members that read just
        /// the repository can be used.
        /// </summary>
        public VisitedService(IVisitedRepository visitedRepository)
        {
            this.visitedRepository = visitedRepository;
        }

        //获取访客统计
        public virtual int GetVisitorCount(int userID, CIdType type)
        {
            return visitedRepository.GetVisitorCount(userID, (int)type);
        }
        //获取访客记录
        public List<VisitedContract> GetVisitor(int userId, CIdType type)
        {
            // FindVisitor's result is materialized with ToList before each row is mapped.
            return visitedRepository.FindVisitor(userId, (int)type).ToList().ConvertAll(f => f.ToVisitedContract());
        }

        //获取访客记录
        public virtual List<VisitedContract> GetVisitor(int userId, CIdType type, int startIndex, int count)
        {
            return visitedRepository.GetVisitor(userId, (int)type , startIndex, count).ConvertAll(f => f.ToVisitedContract());
        }

        //获取它的访问
        public List<VisitedContract> GetVisited(int userId, CIdType type)
        {
            return visitedRepository.FindVisited(userId, (int)type).ToList().ConvertAll(f => f.ToVisitedContract());
        }

        /// <summary>
        /// 获取访客数量最多的记录
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="type"></param>
        /// <param name="top">数量</param>
        /// <returns></returns>
        public virtual List<VisitedContract> GetTopVisitor(int userId, CIdType type,int top)
        {
            return visitedRepository.GetTopVisitor(userId, (int)type, top).ConvertAll(f => f.ToVisitedContract());
        }

        //获取帐号访问统计
        public virtual List<VisitedContract> GetVisited(int userId, CIdType type, int startIndex, int count)
        {
            return visitedRepository.GetVisited(userId, (int)type,startIndex,count).ConvertAll(f => f.ToVisitedContract());
        }

        public virtual int GetVisitedCount(int userID,CIdType type)
        {
            return visitedRepository.GetVisitedCount(userID, (int)type);
        }

        //删除访客记录
        public virtual void DeleteVisitor(int userId, int visitedId)
        {
            visitedRepository.DeleteVisitor(userId, visitedId);
        }

        public virtual AccountContract GetHotUser()
        {
            // Asks for one hot user and returns it, or null when the window has none.
            List<AccountContract> users = GetHotUser(1);
            if (users.Count > 0)
            {
                return users[0];
            }
            return null;
        }

        public virtual List<AccountContract> GetHotUser(int count)
        {
            // The window runs from DateTimeExtension.Yesterday to the current local time, and
            // count is the most rows requested.
            return visitedRepository.GetHotUser(DateTimeExtension.Yesterday, DateTime.Now, count).ConvertAll(f => f.ConverToAccountContract());
        }

        public virtual OrgContract GetHotOrg()
        {
            List<OrgContract> orgs = GetHotOrg(1);
            if (orgs.Count > 0)
            {
                return orgs[0];
            }
            return null;
        }

        public virtual List<OrgContract> GetHotOrg(int count)
        {
            // Same window as GetHotUser, with rows mapped through ToOrgContract.
            return visitedRepository.GetHotOrg(DateTimeExtension.Yesterday, DateTime.Now, count).ConvertAll(f => f.ToOrgContract());
        }

        /// <summary>
        /// Takes cidType as a raw int and an explicit date range, unlike the other count methods.
        /// </summary>
        public virtual int GetVisitedCount(int cId, int cidType, DateTime startDate, DateTime endDate)
        {
            return visitedRepository.GetVisitedCount(cId, cidType, startDate, endDate);
        }

        /// <summary>
        /// Pages visitors as account contracts rather than visit rows.
        /// </summary>
        public virtual List<AccountContract> GetVisitorList(int userID, CIdType type, int startIndex, int count)
        {
            return visitedRepository.GetVisitorList(userID, (int)type, startIndex, count).ConvertAll(f => f.ConverToAccountContract());
        }
    }
}
