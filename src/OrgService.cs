/*
 * Coordinates org operations over the org repository and several services: creating orgs with
 * their game and server maps and default permission rows, joining and approving members, paging
 * org and member lists, and editing settings, contact details and friendships. Creation, joins,
 * approvals and removals also post feed entries through FeedService and send messages through
 * MessageService. Many methods act for ContextService.User, so that user must be set before they
 * run. List methods fetch one page of rows and then look up each creator or member account
 * separately. Permissions are five numbered slots: AddDefaultOrgPD creates them and
 * UpdateOrgPdInfo rewrites them.
 */
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.BusinessServices.Extensions;
using RenneDor.Dornevik.BusinessServices.feed;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider;
using RenneDor.Dornevik.DataProvider.Enumeration;
using RenneDor.Dornevik.RssModule;
using RenneDor.Dornevik.TemplateEngine;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RenneDor.Dornevik.BusinessServices
{
    public class OrgService
    {
        private readonly IOrgRepository orgRepository;
        private readonly IAccountRepository accountRepository;
        private readonly FeedService feedService;
        private readonly ContextService contextService;
        /// <summary>
        /// Only CreateOrg and JoinOrg use this injected factory; DeleteMemberFeed and orgThrough
        /// build their own from accountService and templateService.
        /// </summary>
        private readonly FeedStrategyFactory feedFactory;
        /// <summary>
        /// Read only in CreateOrg, to get the game name stored in the org-game map.
        /// </summary>
        private readonly IGameRepository gameRopository;
        private readonly IServerRepository serverRepository;
        private readonly BlogService blogService;
        private readonly TemplateService templateService;
        private readonly AccountService accountService;
        private readonly MessageService messageService;
        private readonly RoleService roleService;

        /// <summary>
        /// Leaves every dependency field null, so only the injecting constructor gives a usable
        /// service.
        /// </summary>
        public OrgService()
        {
            
        }
       
        public OrgService(IOrgRepository orgRepository,
                          IAccountRepository accountRepository,
                          IGameRepository gameRopository,
                          IServerRepository serverRepository,
                          FeedService feedService,
                          ContextService contextService,
                          FeedStrategyFactory feedfactory,
                          BlogService blogService,
                          TemplateService templateService,
                          MessageService messageService,
                          AccountService accountService,
                          RoleService roleService
            )
        {
            this.orgRepository = orgRepository;
            this.accountRepository = accountRepository;
            this.gameRopository = gameRopository;
            this.serverRepository = serverRepository;
            this.feedService = feedService;
            this.contextService = contextService;
            this.feedFactory = feedfactory;
            this.blogService = blogService;
            this.accountService = accountService;
            this.templateService = templateService;
            this.messageService = messageService;
            this.messageService = messageService;
            this.roleService = roleService;
        }

        //=============================  Core  Service=====================

        public OrgContract CreateOrg(string Name,int gameId,int serverId ,string Desc, string Url)
        {
            //公会表
            var result = orgRepository.InsertOrg(Name,gameId ,serverId ,Desc, Url ,DateTime.Now, contextService.User.ID);
            // A null insert result skips the permissions, maps and feed, and the method returns
            // null.
            if (result != null)
            {
                //权限表赋值
                AddDefaultOrgPD(result.ID, contextService.User.ID);

                // Game and server are read before the maps are written because their names are
                // stored in the maps. If either lookup returns null, reading .Name throws after
                // the org and permission rows already exist.
                var game = gameRopository.GetGame(gameId);
                var server = serverRepository.GetServer(serverId);
                // The contract is built from the inserted row before the maps and feed are
                // written, so it does not reflect them.
                var org = result.ToOrgContract();
                
                //org-gameMap    
                orgRepository.InsertOrgGameMap(result.ID, gameId, game.Name, DateTime.Now);
                // This map stores the org name next to the server id and the server name.
                orgRepository.InsertOrgServerMap(result.ID, Name, serverId, server.Name);

                // The feed is posted as the current user under the new org's id, and the OrgCreate
                // strategy receives the creator id and the inserted org.
                feedService.AddFeed(contextService.User.ID,
                                    contextService.User.RoleName, 
                                    result.ID,
                                    FeedType.OrgCreate,
                                    feedFactory.create(FeedType.OrgCreate, new FeedParam 
                                                                                {
                                                                                    FromUserID = contextService.User.ID,
                                                                                    org = result
                                                                                }));
                return org;
            }
            return null;
        }

        public void DeleteOrg(int orgID)
        {
            orgRepository.DeleteOrg(orgID);
        }

        public string JoinOrg(int userId, int ID, int roleId, int state)
        {
            // An existing membership short-circuits with "had": no map row, message or feed is
            // written.
            if (orgRepository.IsUserInOrg(userId, ID))
            {
                return "had";
            }
            else
            {
                // roleId and state are passed to the map row unchanged. The result is used below
                // as the org the feed refers to.
                var userorg = orgRepository.InsertUserOrgMap(userId, ID, roleId, state);

                // HasSendMessage keeps a repeated join request from sending the org a second
                // AddOrg message. The template carries the current user's id and role name, not
                // the userId argument.
                if (!messageService.HasSendMessage(userId, ID, (int)ApproveType.AddOrg))
                {
                    var template = new TemplateContract("AddOrgMessageTemplate");
                    template.Parameters.Add("UserID", contextService.User.ID.ToString());
                    template.Parameters.Add("UserName", contextService.User.RoleName);
                    messageService.InsertMessage(contextService.User, ID, template, ApproveType.AddOrg);
                }

                // InsertUserOrgMap returns the org joined: the feed is keyed by the org id.
                feedService.AddFeed(contextService.User.ID,
                        contextService.User.RoleName, userorg.ID,
                        FeedType.OrgJoin,
                         feedFactory.create(FeedType.OrgJoin, new FeedParam
                                                                    {
                                                                        FromUserID = contextService.User.ID,
                                                                        org = userorg
                                                                    }));
                // Callers tell the two outcomes apart by the returned string, "had" or "success".
                return "success";
            }
        }

        public bool IsUserInOrg(int userId, int orgId)
        {
            return orgRepository.IsUserInOrg(userId, orgId);
        }

        public List<UserOrgMap> GetAdministratorsByOrgID(int orgId)
        {
            return orgRepository.GetAdministratorsByOrgID(orgId);
        }

		public string SetStatus(int orgId, string status)
        {
            orgRepository.SetStatus(orgId, status);
            // Echoes the input back so callers can render the new value without reading it again.
            return status;
        }

        public string SetAnnouncements(int orgId, string announcements)
        {
            orgRepository.SetAnnouncements(orgId, announcements);
            // Echoes the announcement text back, the same way SetStatus does.
            return announcements;
        }

        public void UpdateOrgLogo( int ID, string orgLogo)
        {
            orgRepository.SetLogo(ID,orgLogo);
        }
        //----------------------------------------------------------------

        public void BindGame(int OrgID, int gameId)
        {
            // The membership check comes first, so binding the same game twice adds it only once.
            if (!orgRepository.IsOrgInGame(OrgID, gameId))
            {
                orgRepository.AddGame(OrgID, gameId);
            }
        }

        //====================== Search=========================================

        public bool Exist(string orgName)
        {
            // Only tests for a non-null row; the row is not converted.
            return orgRepository.GetOrgByName(orgName) != null;
        }

        public OrgContract GetOrgByName(string orgName)
        {
            // Any exception from the lookup or the conversion yields null, so callers can't tell
            // "not found" from a failure.
            try
            {
                var org = orgRepository.GetOrgByName(orgName);
                return org.ToOrgContract();

            }
            catch 
            {
                return null;
            }
        }

        private List<OrgContract> Search(string name, int startIndex, int count)
        {
            // Only one page is fetched: count rows starting at startIndex.
            var list = orgRepository.GetOrgsByName(name, startIndex, count);
            List<OrgContract> orgContractLists = new List<OrgContract>();

            foreach (Org org in list)
            {
                // One account lookup per org, so a page of 10 orgs costs 11 repository calls.
                var user = accountRepository.GetSingleById(org.Creator);
                var s = org.ToOrgContract();
                s.Creator = user.ConverToAccountContract();
                orgContractLists.Add(s);
            } 
            return orgContractLists;
        }

        private List<OrgContract> GetJoinedOrgs(int userId, int startIndex, int count)
        {
            List<OrgContract> orgContractLists = new List<OrgContract>();

            // Maps are loaded with Load.Lazy, and the creator id is reached through
            // userOrgMap.Org.
            var listJoinOrgs = orgRepository.GetJoinedOrgs(userId, Load.Lazy, startIndex, count);
            foreach (var userOrgMap in listJoinOrgs)
            {
                var s = userOrgMap.ToOrgContract();
                var user = accountRepository.GetSingleById(userOrgMap.Org.Creator);
                s.Creator = user.ConverToAccountContract();
                orgContractLists.Add(s);
            }
            return orgContractLists;

        }

        public OrgContract GetOrgByOrgId(int ID)
        {
            OrgContract orgContract = null;

            var org = orgRepository.GetOrgByOrgId(ID);

            // Returns null when the org is missing; otherwise the creator's account is attached.
            if (org != null)
            {
                orgContract = org.ToOrgContract();

                var user = accountRepository.GetSingleById(org.Creator);
                orgContract.Creator = user.ConverToAccountContract();
            }

            return orgContract;
        }

        private List<OrgContract> GetCreatedOrgs(int userId, int startIndex, int count)
        {
            List<OrgContract> orgContractLists = new List<OrgContract>();
            // "Created" orgs are those whose owner is userId, paged like the other lists.
            var listCreateOrgs = orgRepository.GetOrgsByOwner(userId, startIndex, count);
            foreach (var org in listCreateOrgs)
            {
                var s = org.ToOrgContract();
                var user = accountRepository.GetSingleById(org.Creator);
                s.Creator = user.ConverToAccountContract();
                orgContractLists.Add(s);
            }
            return orgContractLists;
        }
        //========================BlogHomePageLefter==============================

        public int GetOrgsCountByUserId(int userId)
        {
            return orgRepository.GetOrgsCountByUserId(userId);
        }

        public int GetOrgsCountByName(string name)
        {
            return orgRepository.GetOrgsCountByName(name);
        }

        public int GetOrgsCount()
        {
            return orgRepository.GetAllOrgsCount();
        }

        //按条件获取公会数量
        public int GetOrgsCount(Selected selected, AccountContract accountContract, string name)
        {
            // A Selected value not handled here leaves the count at 0. accountContract is read
            // only for Joined and Created, so it may be null for Search.
            int count = 0;
            switch (selected)
            {
                case Selected.Joined:
                    count = orgRepository.GetOrgsCountByUserId(accountContract.ID);
                    break;
                case Selected.Created:
                    count = orgRepository.GetOrgsCountByOwner(accountContract.ID);
                    break;
                case Selected.Search:
                    count = orgRepository.GetOrgsCountByName(name);
                    break;
            }
            return count;
        }

        public virtual List<Server> GetServers(int userId)
        {
            // Gathers the servers of every org the user belongs to without removing duplicates.
            // Orgs A with servers 1 and 2 and B with server 2 give [1, 2, 2].
            List<UserOrgMap> orgs = orgRepository.GetOrgs(userId);
            List<Server> servers= new List<Server>();
            foreach (var org in orgs)
            {
                List<Server> servs = orgRepository.GetServersByOrgID(org.OrgId);
                foreach (var serv in servs)
                {
                    servers.Add(serv);
                }
            }
            return servers;
        }
        
        //按条件获取 Org 列表,PER_PAGE每页加载数量
        public virtual List<OrgContract> GetOrgs(Selected selected, AccountContract accountContract, string orgName, int start, int PER_PAGE)
        {
            // Unlike GetOrgsCount, an unhandled Selected value returns null here, not an empty
            // list. start and PER_PAGE go unchanged to the chosen paging method.
            List<OrgContract> orgListContract = null;
            switch (selected)
            {
                case Selected.Joined:
                    orgListContract = GetJoinedOrgs(accountContract.ID, start, PER_PAGE);
                    break;
                case Selected.Created:
                    orgListContract = GetCreatedOrgs(accountContract.ID, start, PER_PAGE);
                    break;
                case Selected.Search:
                    orgListContract = Search(orgName, start, PER_PAGE);
                    break;
            }
            return orgListContract;
        }

        //=============================  Core  Service  End=====================

        //=======================permission==================

        public Org GetOrgInfo(int OrgId)
        {
           return orgRepository.GetOrgInfo(OrgId);
        }

        public OrgContract GetOrgDetails(int OrgId)
        {
            // Adds the first 8 blogs and first 10 friend orgs, both from offset 0.
            var org = orgRepository.GetOrgInfo(OrgId).ToOrgContract();
            org.BlogList = blogService.GetBlogByOrgId(OrgId, 0, 8);
            org.FriendOrg = orgRepository.GetFriendOrgs(OrgId, 0, 10);

            return org;
        }

        public User GetUsersInfo(int UserId)
        {
            return orgRepository.GetUsersInfo(UserId);
        }

        //permission
        private void AddDefaultOrgPD(int orgid, int userid)
        {
            // Creates permission slots 1 to 5, each with value 0. UpdateOrgPdInfo uses the same
            // numbers: 1 Accessing, 2 DiarySee, 3 DiaryRemarkOn, 4 MessageSee, 5 Message.
            orgRepository.AddDefaultOrgPD(orgid, userid, 1, 0);
            orgRepository.AddDefaultOrgPD(orgid, userid, 2, 0);
            orgRepository.AddDefaultOrgPD(orgid, userid, 3, 0);
            orgRepository.AddDefaultOrgPD(orgid, userid, 4, 0);
            orgRepository.AddDefaultOrgPD(orgid, userid, 5, 0);
        }

        //=========================Orgfriend==================

        public bool Exist(int orgId,int orgFriendId)
        {

            // Asks the repository whether a friendship between the two org ids exists.
            return orgRepository.Exist(orgId,orgFriendId);
        }

        public OrgFriendship Insert(OrgFriendship orgFriendship)
        {
            return orgRepository.Insert(orgFriendship);
        }

        public OrgFriendship AddOrgFriendship(int orgId, int orgFriendId)
        {
            // Creates the friendship row; ThroughOrgFriendship is a separate call on the same
            // pair.
            return orgRepository.AddOrgFriendship(orgId, orgFriendId);
        }

        public void ThroughOrgFriendship(int orgId, int orgFriendId)
        {
            orgRepository.ThroughOrgFriendship(orgId, orgFriendId);
        }


        /// <summary>
        /// 删除会员
        /// </summary>
        /// <param name="orgID"></param>
        /// <param name="userID"></param>
        public void DeleteMember(int orgID, List<int> userID)
        {
            // One repository delete per id: an empty list does nothing and a null list throws. No
            // feed or message is sent; DeleteMemberFeed does that separately.
            foreach (int ID in userID)
            {
                orgRepository.DeleteMember(orgID, ID);
            }
        }

        public void DeleteMember(int orgId, int userId)
        {
            orgRepository.DeleteMember(orgId, userId);
        }

        /// <summary>
        /// 添加会员
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="userId"></param>
        public void AddMembers(int orgId, List<int> userId)
        {
            foreach (int ID in userId)
            {
                // The repository takes the user id first and the org id second, with the same two
                // fixed values as AddMember. Each added user then gets the approval feed and
                // message.
                orgRepository.AddMember(ID, orgId, 2,2);
                orgThrough(ID, orgId); 
            }
        }

        public void AddMember(int orgId, int userId)
        {
            // Inserts the membership before orgThrough runs, so the member id list that orgThrough
            // reads is taken after this insert.
            orgRepository.AddMember(userId, orgId, 2,2);
            orgThrough(userId, orgId);
        }

        public List<OrgPopedom> GetOrgPdInfo(int OrgId)
        {
            return orgRepository.GetOrgPdInfo(OrgId);
        }

        public void UpdateOrgInfo(int orgId, string Accessing, string DiarySee, string DiaryRemarkOn, string MessageSee, string Message,string Desc, string Url, int gameId, int serverId)
        {
            // Runs four independent updates in a fixed order: permissions, description and URL,
            // game map, then server map.
            UpdateOrgPdInfo(orgId, Accessing, DiarySee, DiaryRemarkOn, MessageSee, Message);
            UpdateOrg_Rul_Description(orgId, Desc, Url);
            UpdateOrgGameMap(orgId, gameId);
            UpdateOrgServerMap(orgId, serverId);
        }

        private void UpdateOrgPdInfo(int orgid, string accessing, string diarysee, string diaryremarkon, string messagesee, string message)
        {
            int accessingValue;
            // "0" or "on" stores 0. Anything else, including null, "1" or "off", stores 1.
            if (accessing == "0" || accessing == "on")
            {
                accessingValue = 0;
            }
            else
            {
                accessingValue = 1;
            }

            int diarySeeValue;
            if (diarysee == "0" || diarysee == "on")
            {
                diarySeeValue = 0;
            }
            else
            {
                diarySeeValue = 1;
            }

            int diaryRemarkOnValue;
            if (diaryremarkon == "0" || diaryremarkon == "on")
            {
                diaryRemarkOnValue = 0;
            }
            else
            {
                diaryRemarkOnValue = 1;
            }

            int messageSeeValue;
            if (messagesee == "0" || messagesee == "on")
            { 
                messageSeeValue = 0; 
            } 
            else 
            { 
                messageSeeValue = 1;
            }

            int messageValue;
            if (message == "0" || message == "on")
            { 
                messageValue = 0;
            }
            else
            { 
                messageValue = 1;
            }

            // Each value goes to the slot number created by AddDefaultOrgPD, so the slot order
            // must stay in step with it.
            orgRepository.UpdateOrgPdInfo(orgid, 1, accessingValue);
            orgRepository.UpdateOrgPdInfo(orgid, 2, diarySeeValue);
            orgRepository.UpdateOrgPdInfo(orgid, 3, diaryRemarkOnValue);
            orgRepository.UpdateOrgPdInfo(orgid, 4, messageSeeValue);
            orgRepository.UpdateOrgPdInfo(orgid, 5, messageValue);
        }

        private void UpdateOrg_Rul_Description(int orgId, string Description, string Url)
        {
            orgRepository.UpdateOrg_Rul_Description(orgId, Description, Url);
        }

        private void UpdateOrgGameMap(int OrgId, int GameId)
        {
            orgRepository.UpdateOrgGameMap(OrgId, GameId);
        }

        private void UpdateOrgServerMap(int OrgId, int serverId)
        {
            orgRepository.UpdateOrgServerMap(OrgId, serverId);
        }

        /// <summary>
        /// 获取工会会员
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="start"></param>
        /// <param name="PER_PAGE"></param>
        /// <returns></returns>
        public List<User> GetMembers(int userId, int orgId, int start, int PER_PAGE)
        {
            // Fetches one page of members for orgId; userId is passed through to the repository.
            List<User> users = orgRepository.GetUser(userId, orgId, start, PER_PAGE);
            foreach (User user in users)
            {
                // Each user costs an account lookup and a join-time lookup. RoleName takes the
                // first GameRoleName entry of the account.
                user.RoleName = accountService.GetAccountByID(user.ID).GameRoleName[0];
                user.JoinOrgTime = orgRepository.GetJoinedOrgTime(orgId, user.ID);
            }
            return users;
        }

        public int GetMembersCount(int orgId)
        {
            // Counts members of the org for paging alongside GetMembers or GetAllMembers.
            return orgRepository.GetMembersCount(orgId);
        }

        public List<User> GetAllMembers(int orgId, int start, int count)
        {
            // Same enrichment as GetMembers, but without the userId argument.
            List<User> users = orgRepository.GetAllMembers(orgId, start, count);
            foreach (User user in users)
            {
                user.RoleName = accountService.GetAccountByID(user.ID).GameRoleName[0];
                user.JoinOrgTime = orgRepository.GetJoinedOrgTime(orgId, user.ID); 
            }
            return users;
        }

        public List<int> GetUserIdsByOrgId(int orgId)
        {
            // Returns the member ids that the feed methods below use as feed recipients.
            return orgRepository.GetUserIDByOrgID(orgId);
        }

        /// <summary>
        /// 获取未处理的消息
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<Org> GetUnapproveOrgs(int orgId, int start, int count)
        {
            // Passes the paging arguments straight to the repository and returns its list
            // unchanged.
            List<Org> list = orgRepository.GetUnapproveOrgs(orgId, start, count);
            return list;
        }

        public int GetApproveOrgsCount(int orgId)
        {
            return orgRepository.GetApproveOrgsCount(orgId);
        }

        public int GetUnapproveOrgsCount(int orgId)
        {
            return orgRepository.GetUnapproveOrgsCount(orgId);
        }

        //获取角色ID
        public int Role(int userId, int orgId)
        {
            // Returns the repository's role id for this user in this org.
            return orgRepository.Role(userId, orgId);
        }

        public virtual int GetOrgId(int userId)
        {
            return orgRepository.GetOrgId(userId);
        }


			/// <summary>
			/// Get organization contact
			/// </summary>
			/// <param name="orgId"></param>
			/// <returns></returns>

		public OrgContact GetOrgContact(int orgId)
		{
			// Returns the repository's contact row for the org as is.
			return orgRepository.GetOrgContact(orgId);
		}

		public OrgContact SetContact(int orgId, string QQ,string YY,string Email)
		{
			// A null contact field becomes an empty string, so the repository never receives null
			// for QQ, YY or Email.
			QQ = QQ == null ? string.Empty : QQ;
			YY = YY == null ? string.Empty : YY;
			Email = Email == null ? string.Empty : Email;

			return orgRepository.SetContact(orgId, QQ, YY, Email);
		}

		public Org SetDesc(int orgId, string Desc)
		{
			// A null description is stored as an empty string.
			Desc = Desc == null ? "" : Desc;
			return orgRepository.SetDesc(orgId, Desc);
		}

		/// <summary>
		/// 获取未处理的消息
		/// </summary>
		/// <param name="orgId"></param>
		/// <param name="start"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		public List<User> GetUnapproveMembers(int orgId, int userId, int start, int count)
		{
			// Same per-user role-name and join-time enrichment as GetMembers, for pending members.
			List<User> users = orgRepository.GetUnapproveMembers(orgId, userId, start, count);
			foreach (User user in users)
			{
				user.RoleName = accountService.GetAccountByID(user.ID).GameRoleName[0];
				user.JoinOrgTime = orgRepository.GetJoinedOrgTime(orgId, user.ID);
			}
			return users;
		}

		public int GetUnapproveMembersCount(int orgId)
		{
			return orgRepository.GetUnapproveMembersCount(orgId);
		}

        /// <summary>
        /// 会员管理中删除会员
        /// </summary>
        /// <param name="orgID"></param>
        /// <param name="userID"></param>
        public void DeleteMemberFeed(int orgID, int userID)
        {
            var feedContext = new FeedParam { UserID = userID };
            // This local factory shadows the injected feedFactory field and is built from
            // accountService and templateService.
            var feedFactory = new FeedStrategyFactory(accountService, templateService);
            var feedStragegy = feedFactory.create(FeedType.OrgExit, feedContext);

            // The feed is posted under the removed user's TrueName, whereas CreateOrg posts under
            // the current user's RoleName.
            string userName = accountService.GetAccountByID(userID).TrueName;
            // The recipient list is read when this runs, so whether the removed user is still in
            // it depends on when the caller deleted the membership.
            var userIDS = GetUserIdsByOrgId(orgID);
            //会员退出公会feed 
            feedService.AddFeed(userID, userName, userID, userIDS, FeedType.OrgExit, feedStragegy);

            //发送注释消息
            DateTime nowTime = DateTime.Now;
            // nowTime is read once, so SendDate and ExpireDate are exactly one month apart. The
            // message goes from the org id to the removed user. The org name comes from
            // GetOrgByOrgId, which throws here if the org is missing.
            Message message = new Message 
            {
                ExpireDate = nowTime.AddMonths(1),
                FromId = orgID,
                IsDelete = false,
                IsNew = true,
                SendDate = nowTime,
                Subject = "公会消息",
                ToId = userID,
                Type = (int)MessageType.Join,

                Content = "你已经被"+GetOrgByOrgId(orgID).Name+"退出"
            };
            // Stores the removal notice built above.
            messageService.AddMessage(message);
        }

        /// <summary>
        /// 工具申请通过
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="orgID"></param>
        public void orgThrough(int userID,int orgID)
        { 
            //feed 
            var feedContext = new FeedParam();
            // The OrgThrough strategy needs only the approved user's id.
            feedContext.UserID = userID;
            var feedFactory = new FeedStrategyFactory(accountService,templateService);
            var feedStragegy = feedFactory.create(FeedType.OrgThrough, feedContext);

            string userName = accountService.GetAccountByID(userID).TrueName;
            var userIDS = GetUserIdsByOrgId(orgID);

            // Unlike DeleteMemberFeed, this feed is keyed by the org id and goes to the org's
            // current member ids.
            feedService.AddFeed(userID, userName, orgID, userIDS, FeedType.OrgThrough, feedStragegy);

            //发送注释消息
            Message message = new Message
            { 
                FromId = orgID,
                ToId = userID,
                Subject = "工会消息",
                Content = GetOrgByOrgId(orgID).Name + "已经同意你加入工会",
                SendDate = DateTime.Now,
                ExpireDate = DateTime.Now.AddMonths(1),
                IsNew = true,
                IsDelete = false, 
                Type =(int)MessageType.Join
            };
            // The approval message mirrors the removal notice: from the org, to the user, expiring
            // after one month.
            messageService.AddMessage(message);
        }

        /// <summary>
        /// 工具申请通过
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="msgid"></param>
        /// <param name="orgID"></param>
        public void orgThrough(int msgId,int userID,int orgID)
        {
            //删除工会申请消息
            messageService.UpdateStatus(msgId, false);

            //工会申请通过，将该用户添加至工会中
            AddMember(orgID, userID);
        }

        public virtual OrgContract Create(string orgName, string domianName, string desc)
        {
            // gameId and serverId come from the current user's game role. The role lookup sits
            // outside the try, so its exceptions propagate.
            var userId = contextService.User.ID;
            var gameRole = roleService.GetRoleGame(userId);
            try
            {
                // domianName is stored as the org URL. Any exception from CreateOrg becomes null,
                // as does an insert that returned nothing.
                return CreateOrg(orgName, gameRole.GameId, gameRole.ServerId, desc, domianName);
            }
            catch
            {
                return null;
            }
        }

        public virtual List<OrgContract> GetOrgsByServerId(int serverId, int count)
        {
            // Converts each org directly, so Creator is not filled in here, unlike the other list
            // methods.
            return orgRepository.GetOrgsByServerId(serverId, count).ConvertAll(f=>f.ToOrgContract());
        }
    }
}
