/*
 * Reads and writes orgs and what hangs on them: member rows (UserOrgMap), game and server maps,
 * permission rows, the contact and friendships between orgs. Shared where-clause constants give
 * each list and its count the same filter, so paged lists and totals agree. Org lists go through
 * Orgs, which loads the org rows and then their server and game maps in a fixed number of extra
 * queries; membership rows go through Maps, which adds each row's Org and User. SetContact and
 * AddMember write with an update followed by an insert guarded by not exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider.Enumeration;

namespace RenneDor.Dornevik.DataProvider
{
    public class OrgRepository : Repository, IOrgRepository
    {
        /// <summary>
        /// Substring match: the text is bound as a parameter and wrapped in % on both sides, so %
        /// or _ inside it still act as LIKE wildcards. Lists, ids and counts share it, so they
        /// agree.
        /// </summary>
        private const string ByName = "where o.Name like '%' || @name || '%'";
        /// <summary>
        /// The subquery keeps each org once even when it has several maps to the same server.
        /// </summary>
        private const string OnServer = "where o.ID in (select OrgId from OrgServerMap where ServerId = @serverId)";
        /// <summary>
        /// State 2 marks an approved member; it joins onto Users u, so it must follow "from Users
        /// u".
        /// </summary>
        private const string Members = "join UserOrgMap m on m.UserId = u.ID where m.OrgId = @orgId and m.State = 2";
        /// <summary>
        /// Any state other than 2 counts as awaiting approval.
        /// </summary>
        private const string Unapproved = "join UserOrgMap m on m.UserId = u.ID where m.OrgId = @orgId and m.State <> 2";
        /// <summary>
        /// The union takes friends the org asked and orgs that asked it, and drops duplicates, so
        /// an org linked both ways appears once.
        /// </summary>
        private const string Friends = "where o.ID in (select OrgFriendId from OrgFriendship where OrgId = @orgId and IsConfirmed union select OrgId from OrgFriendship where OrgFriendId = @orgId and IsConfirmed)";
        /// <summary>
        /// Only requests sent to the org (OrgFriendId) that are unconfirmed; requests it sent
        /// itself are left out.
        /// </summary>
        private const string Requests = "join OrgFriendship f on f.OrgId = o.ID where f.OrgFriendId = @orgId and not f.IsConfirmed";

        public Org InsertOrg(string name, int gameId, int serverId, string description, string url, DateTime createDate, int creator)
        {
            var org = new Org { Name = name, Description = description, Url = url, CreateDate = createDate, Creator = creator };
            // A positive result from Insert counts as stored; otherwise the caller gets null and
            // has no org id to map.
            return Insert(org) > 0 ? org : null;
        }

        public void DeleteOrg(int orgId)
        {
            // Rows that point at the org go first and the Org row last, in one batch; friendships
            // go in both directions.
            Execute("delete from UserOrgMap where OrgId = @orgId; delete from OrgGameMap where OrgId = @orgId; delete from OrgServerMap where OrgId = @orgId; delete from OrgPopedom where OrgId = @orgId;" +
                    "delete from OrgContact where OrgId = @orgId; delete from OrgFriendship where OrgId = @orgId or OrgFriendId = @orgId; delete from Org where ID = @orgId", new { orgId });
        }

        public Org GetOrgByName(string orgName)
        {
            // Exact name match, unlike the LIKE search of GetOrgsByName.
            return Orgs("where o.Name = @orgName", new { orgName }).FirstOrDefault();
        }

        public Org GetOrgByOrgId(int orgId)
        {
            return Orgs("where o.ID = @orgId", new { orgId }).FirstOrDefault();
        }

        public Org GetOrgInfo(int orgId)
        {
            return GetOrgByOrgId(orgId);
        }

        public void SetStatus(int orgId, string status)
        {
            Execute("update Org set Status = @status where ID = @orgId", new { orgId, status });
        }

        public void SetAnnouncements(int orgId, string announcements)
        {
            Execute("update Org set Announcements = @announcements where ID = @orgId", new { orgId, announcements });
        }

        public void SetLogo(int orgId, string orgLogo)
        {
            Execute("update Org set Logo = @orgLogo where ID = @orgId", new { orgId, orgLogo });
        }

        public Org SetDesc(int orgId, string desc)
        {
            Execute("update Org set Description = @desc where ID = @orgId", new { orgId, desc });
            // Reads the org back after the update, maps included; null when no org has this id.
            return GetOrgByOrgId(orgId);
        }

        public void UpdateOrg_Rul_Description(int orgId, string description, string url)
        {
            Execute("update Org set Description = @description, Url = @url where ID = @orgId", new { orgId, description, url });
        }

        public OrgContact GetOrgContact(int orgId)
        {
            // Ordered by ID so the earliest contact row comes first when an org has more than one.
            return Single<OrgContact>("select * from OrgContact where OrgId = @orgId order by ID", new { orgId });
        }

        public OrgContact SetContact(int orgId, string qq, string yy, string email)
        {
            // With a row present the update changes it and the insert adds nothing; without one
            // the update touches nothing and the insert adds it.
            Execute("update OrgContact set QQ = @qq, YY = @yy, Email = @email where OrgId = @orgId;" +
                    "insert into OrgContact (OrgId, QQ, YY, Email) select @orgId, @qq, @yy, @email where not exists(select 1 from OrgContact where OrgId = @orgId)", new { orgId, qq, yy, email });
            return GetOrgContact(orgId);
        }

        public int GetAllOrgsCount()
        {
            return Scalar<int>("select count(*) from Org");
        }

        public List<Org> GetOrgsByName(string name, int startIndex, int count)
        {
            return Orgs(ByName + " order by o.ID offset @startIndex limit @count", new { name, startIndex, count });
        }

        public int GetOrgsCountByName(string name)
        {
            return Scalar<int>("select count(*) from Org o " + ByName, new { name });
        }

        public List<Org> GetOrgList(string name, int startIndex, int count)
        {
            return GetOrgsByName(name, startIndex, count);
        }

        public List<Org> GetOrgList(int serverId, int startIndex, int count)
        {
            return Orgs(OnServer + " order by o.ID offset @startIndex limit @count", new { serverId, startIndex, count });
        }

        public List<int> GetOrgIDSByName(string name)
        {
            // Same ByName filter, unpaged, so this list's length equals GetOrgsCountByName.
            return Query<int>("select o.ID from Org o " + ByName, new { name });
        }

        public List<int> GetOrgIDSByServerID(int serverId)
        {
            return Query<int>("select o.ID from Org o " + OnServer, new { serverId });
        }

        public List<Org> GetOrgsByServerId(int serverId, int count)
        {
            // No offset: always the first count orgs.
            return Orgs(OnServer + " order by o.ID limit @count", new { serverId, count });
        }

        public List<Org> GetOrgsByOwner(int userId, int startIndex, int count)
        {
            // ID desc orders orgs created at the same moment.
            return Orgs("where o.Creator = @userId order by o.CreateDate desc, o.ID desc offset @startIndex limit @count", new { userId, startIndex, count });
        }

        public int GetOrgsCountByOwner(int userId)
        {
            return Scalar<int>("select count(*) from Org where Creator = @userId", new { userId });
        }

        public List<UserOrgMap> GetJoinedOrgs(int userId, Load load, int startIndex, int count)
        {
            return Maps("where m.UserId = @userId order by m.JoinOrgTime desc, m.ID desc offset @startIndex limit @count", new { userId, startIndex, count });
        }

        public int GetOrgsCountByUserId(int userId)
        {
            return Scalar<int>("select count(*) from UserOrgMap where UserId = @userId", new { userId });
        }

        public List<UserOrgMap> GetOrgs(int userId)
        {
            return Maps("where m.UserId = @userId order by m.ID", new { userId });
        }

        public int GetOrgId(int userId)
        {
            // The earliest row wins when the user has several memberships.
            return Scalar<int>("select OrgId from UserOrgMap where UserId = @userId order by ID limit 1", new { userId });
        }

        public void InsertOrgGameMap(int orgId, int gameId, string gameName, DateTime createDate)
        {
            Insert(new OrgGameMap { OrgId = orgId, GameId = gameId, GameName = gameName, CreateDate = createDate });
        }

        public void InsertOrgServerMap(int orgId, string orgName, int serverId, string serverName)
        {
            Insert(new OrgServerMap { OrgId = orgId, OrgName = orgName, ServerId = serverId, ServerName = serverName });
        }

        public bool IsOrgInGame(int orgId, int gameId)
        {
            return Scalar<bool>("select exists(select 1 from OrgGameMap where OrgId = @orgId and GameId = @gameId)", new { orgId, gameId });
        }

        public void AddGame(int orgId, int gameId)
        {
            // Inserts by selecting from Game, so nothing is added when no game has this id;
            // GameName is copied from the game's Name at this moment.
            Execute("insert into OrgGameMap (OrgId, GameId, GameName, CreateDate) select @orgId, ID, Name, now() from Game where ID = @gameId", new { orgId, gameId });
        }

        public void UpdateOrgGameMap(int orgId, int gameId)
        {
            // Only the org's earliest game map (lowest ID) changes, and only when the game exists;
            // an org without a map stays without one.
            Execute("update OrgGameMap m set GameId = g.ID, GameName = g.Name from Game g where g.ID = @gameId and m.ID = (select min(ID) from OrgGameMap where OrgId = @orgId)", new { orgId, gameId });
        }

        public void UpdateOrgServerMap(int orgId, int serverId)
        {
            // Same rule: only the earliest server map changes, and only when the server exists.
            Execute("update OrgServerMap m set ServerId = s.ID, ServerName = s.Name from Server s where s.ID = @serverId and m.ID = (select min(ID) from OrgServerMap where OrgId = @orgId)", new { orgId, serverId });
        }

        public List<Server> GetServersByOrgID(int orgId)
        {
            return Query<Server>("select s.* from Server s join OrgServerMap m on m.ServerId = s.ID where m.OrgId = @orgId order by m.ID", new { orgId });
        }

        public Org InsertUserOrgMap(int userId, int orgId, int roleId, int state)
        {
            // Inserts without looking for an existing row, so a second call gives the user a
            // second row in the org.
            Execute("insert into UserOrgMap (UserId, OrgId, RoleId, State, JoinOrgTime) values (@userId, @orgId, @roleId, @state, now())", new { userId, orgId, roleId, state });
            return GetOrgByOrgId(orgId);
        }

        public void AddMember(int userId, int orgId, int roleId, int state)
        {
            // The update touches every row of the user in the org; the insert runs only when there
            // was none, so after the call the user has at least one row.
            Execute("update UserOrgMap set RoleId = @roleId, State = @state where UserId = @userId and OrgId = @orgId;" +
                    "insert into UserOrgMap (UserId, OrgId, RoleId, State, JoinOrgTime) select @userId, @orgId, @roleId, @state, now() " +
                    "where not exists(select 1 from UserOrgMap where UserId = @userId and OrgId = @orgId)", new { userId, orgId, roleId, state });
        }

        public void DeleteMember(int orgId, int userId)
        {
            Execute("delete from UserOrgMap where OrgId = @orgId and UserId = @userId", new { orgId, userId });
        }

        public bool IsUserInOrg(int userId, int orgId)
        {
            return Scalar<bool>("select exists(select 1 from UserOrgMap where UserId = @userId and OrgId = @orgId)", new { userId, orgId });
        }

        public int Role(int userId, int orgId)
        {
            // The earliest row when there are several.
            return Scalar<int>("select RoleId from UserOrgMap where UserId = @userId and OrgId = @orgId order by ID limit 1", new { userId, orgId });
        }

        public List<UserOrgMap> GetAdministratorsByOrgID(int orgId)
        {
            // Any RoleId other than 2 counts here; rows are filled through Maps.
            return Maps("where m.OrgId = @orgId and m.RoleId <> 2 order by m.ID", new { orgId });
        }

        public List<User> GetUser(int userId, int orgId, int startIndex, int count)
        {
            return Users(Members + " and u.ID <> @userId order by m.JoinOrgTime, m.ID offset @startIndex limit @count", new { userId, orgId, startIndex, count });
        }

        public List<User> GetAllMembers(int orgId, int startIndex, int count)
        {
            return Users(Members + " order by m.JoinOrgTime, m.ID offset @startIndex limit @count", new { orgId, startIndex, count });
        }

        public int GetMembersCount(int orgId)
        {
            // Counts the same join as GetAllMembers, row for row, so list and count agree.
            return Scalar<int>("select count(*) from Users u " + Members, new { orgId });
        }

        public List<int> GetUserIDByOrgID(int orgId)
        {
            return Query<int>("select u.ID from Users u " + Members + " order by m.ID", new { orgId });
        }

        public List<User> GetUnapproveMembers(int orgId, int userId, int startIndex, int count)
        {
            // Unlike GetUnapproveMembersCount this leaves userId out, so the pages can hold one
            // user fewer than the count when userId itself awaits approval.
            return Users(Unapproved + " and u.ID <> @userId order by m.JoinOrgTime, m.ID offset @startIndex limit @count", new { orgId, userId, startIndex, count });
        }

        public int GetUnapproveMembersCount(int orgId)
        {
            return Scalar<int>("select count(*) from Users u " + Unapproved, new { orgId });
        }

        public DateTime GetJoinedOrgTime(int orgId, int userId)
        {
            return Scalar<DateTime>("select JoinOrgTime from UserOrgMap where OrgId = @orgId and UserId = @userId order by ID limit 1", new { orgId, userId });
        }

        public User GetUsersInfo(int userId)
        {
            return SingleUser("where u.ID = @userId", new { userId });
        }

        public void AddDefaultOrgPD(int orgId, int userId, int category, int access)
        {
            // One row per call; no check for an existing row of this Category.
            Insert(new OrgPopedom { OrgId = orgId, UserId = userId, Category = category, Access = access });
        }

        public List<OrgPopedom> GetOrgPdInfo(int orgId)
        {
            return Query<OrgPopedom>("select * from OrgPopedom where OrgId = @orgId order by Category", new { orgId });
        }

        public void UpdateOrgPdInfo(int orgId, int category, int access)
        {
            // Sets Access on every row of this org and Category, whatever its UserId.
            Execute("update OrgPopedom set Access = @access where OrgId = @orgId and Category = @category", new { orgId, category, access });
        }

        public bool Exist(int orgId, int orgFriendId)
        {
            // Checks both directions, so a request either org sent counts.
            return Scalar<bool>("select exists(select 1 from OrgFriendship where (OrgId = @orgId and OrgFriendId = @orgFriendId) or (OrgId = @orgFriendId and OrgFriendId = @orgId))", new { orgId, orgFriendId });
        }

        public OrgFriendship Insert(OrgFriendship orgFriendship)
        {
            // The explicit type argument binds this to the base generic Insert; without it C#
            // would pick this nearer non-generic overload and call itself without end.
            Insert<OrgFriendship>(orgFriendship);
            return orgFriendship;
        }

        public OrgFriendship AddOrgFriendship(int orgId, int orgFriendId)
        {
            return Insert(new OrgFriendship { OrgId = orgId, OrgFriendId = orgFriendId, CreateDate = DateTime.Now });
        }

        public void ThroughOrgFriendship(int orgId, int orgFriendId)
        {
            // Matches both directions, so the row is confirmed whichever org sent the request.
            Execute("update OrgFriendship set IsConfirmed = true where (OrgId = @orgId and OrgFriendId = @orgFriendId) or (OrgId = @orgFriendId and OrgFriendId = @orgId)", new { orgId, orgFriendId });
        }

        public List<Org> GetFriendOrgs(int orgId, int startIndex, int count)
        {
            return Orgs(Friends + " order by o.ID offset @startIndex limit @count", new { orgId, startIndex, count });
        }

        public int GetApproveOrgsCount(int orgId)
        {
            return Scalar<int>("select count(*) from Org o " + Friends, new { orgId });
        }

        public List<Org> GetUnapproveOrgs(int orgId, int startIndex, int count)
        {
            // Oldest request first, ID ordering requests with the same CreateDate.
            return Orgs(Requests + " order by f.CreateDate, f.ID offset @startIndex limit @count", new { orgId, startIndex, count });
        }

        public int GetUnapproveOrgsCount(int orgId)
        {
            return Scalar<int>("select count(*) from Org o " + Requests, new { orgId });
        }

        /// <summary>
        /// Orgs from "Org o" as callers read them: each with its OrgServerMap and its OrgGameMaps
        /// (each with its Game). The other repositories that list orgs use it too.
        /// </summary>
        internal List<Org> Orgs(string where, object param = null)
        {
            // where must use the alias o, since it is appended after "from Org o".
            var orgs = Query<Org>("select o.* from Org o " + where, param);
            // The follow-up queries fetch children for all these ids at once, so the load takes
            // four queries however many orgs there are, empty pages included.
            var ids = orgs.Select(o => o.ID).ToArray();
            var servers = Query<OrgServerMap>("select * from OrgServerMap where OrgId = any(@ids) order by ID", new { ids });
            var maps = Query<OrgGameMap>("select * from OrgGameMap where OrgId = any(@ids) order by ID", new { ids });
            // Games are looked up by the maps' game ids, not by org ids; maps of games 3 and 8
            // load just those two Game rows.
            var games = Query<Game>("select * from Game where ID = any(@ids)", new { ids = maps.Select(m => m.GameId).ToArray() });
            foreach (var org in orgs)
            {
                // Both child lists come ordered by ID, so each org's maps keep that order;
                // OrgServerMap and OrgGameMaps must be non-null collections for Add to work.
                servers.Where(s => s.OrgId == org.ID).ToList().ForEach(org.OrgServerMap.Add);
                foreach (var map in maps.Where(m => m.OrgId == org.ID))
                {
                    // Null when the map names a game with no row.
                    map.Game = games.FirstOrDefault(g => g.ID == map.GameId);
                    org.OrgGameMaps.Add(map);
                }
            }
            return orgs;
        }

        /// <summary>UserOrgMap rows from "UserOrgMap m", each with its Org and its User filled.</summary>
        private List<UserOrgMap> Maps(string where, object param)
        {
            // where must use the alias m.
            var maps = Query<UserOrgMap>("select m.* from UserOrgMap m " + where, param);
            // One query each for the orgs (through Orgs, so with their maps) and the users of all
            // rows; repeated ids match each org or user once.
            var orgs = Orgs("where o.ID = any(@ids)", new { ids = maps.Select(m => m.OrgId).ToArray() });
            var users = Users("where u.ID = any(@ids)", new { ids = maps.Select(m => m.UserId).ToArray() });
            foreach (var map in maps)
            {
                map.Org = orgs.FirstOrDefault(o => o.ID == map.OrgId);
                // A row whose org or user has no row keeps a null Org or User.
                map.User = users.FirstOrDefault(u => u.ID == map.UserId);
            }
            return maps;
        }
    }
}
