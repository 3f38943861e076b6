using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider.Enumeration;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 公会（Org）及其会员、游戏/服务器映射、权限、联系方式和友好公会的数据访问。
    /// Every Org returned comes with its OrgServerMap and OrgGameMaps; every User with its GameRole, Profile and Contact.
    /// </summary>
    public interface IOrgRepository
    {
        //============================= 公会 =============================

        /// <summary>Stores a new org (Name, Description, Url, CreateDate, Creator) and returns it with its new ID; null when no row was inserted. gameId and serverId are not Org columns: the caller writes them with InsertOrgGameMap and InsertOrgServerMap.</summary>
        Org InsertOrg(string name, int gameId, int serverId, string description, string url, DateTime createDate, int creator);

        /// <summary>Deletes the org with this id together with the rows that belong to it (member maps, game and server maps, permissions, contact, friendships).</summary>
        void DeleteOrg(int orgId);

        Org GetOrgByName(string orgName);

        Org GetOrgByOrgId(int orgId);

        /// <summary>The org with this id, or null when there is none (the detail and permission pages read it).</summary>
        Org GetOrgInfo(int orgId);

        void SetStatus(int orgId, string status);

        void SetAnnouncements(int orgId, string announcements);

        void SetLogo(int orgId, string orgLogo);

        Org SetDesc(int orgId, string desc);

        void UpdateOrg_Rul_Description(int orgId, string description, string url);

        OrgContact GetOrgContact(int orgId);

        /// <summary>Saves the org's contact (QQ, YY, Email), inserting it when the org has none yet, and returns the stored row.</summary>
        OrgContact SetContact(int orgId, string qq, string yy, string email);

        //============================= 查询 =============================

        int GetAllOrgsCount();

        /// <summary>The orgs whose name contains the text, ordered by id, paged by startIndex and count.</summary>
        List<Org> GetOrgsByName(string name, int startIndex, int count);

        /// <summary>Counts exactly the orgs GetOrgsByName lists for this text.</summary>
        int GetOrgsCountByName(string name);

        /// <summary>The orgs whose name contains the text (the search page's list), ordered by id, paged by startIndex and count.</summary>
        List<Org> GetOrgList(string name, int startIndex, int count);

        /// <summary>The orgs mapped to the server (OrgServerMap), ordered by id, paged by startIndex and count.</summary>
        List<Org> GetOrgList(int serverId, int startIndex, int count);

        /// <summary>The ids of all orgs GetOrgList(name, ...) matches (unpaged; the caller counts them).</summary>
        List<int> GetOrgIDSByName(string name);

        /// <summary>The ids of all orgs GetOrgList(serverId, ...) matches (unpaged; the caller counts them).</summary>
        List<int> GetOrgIDSByServerID(int serverId);

        /// <summary>The first count orgs mapped to the server, ordered by id.</summary>
        List<Org> GetOrgsByServerId(int serverId, int count);

        /// <summary>The orgs the user created (Creator = userId), newest first (CreateDate), paged by startIndex and count.</summary>
        List<Org> GetOrgsByOwner(int userId, int startIndex, int count);

        /// <summary>Counts exactly the orgs GetOrgsByOwner lists for the user.</summary>
        int GetOrgsCountByOwner(int userId);

        /// <summary>The user's UserOrgMap rows, each with its Org (and the Org's maps) filled whatever the load, newest join first, paged by startIndex and count.</summary>
        List<UserOrgMap> GetJoinedOrgs(int userId, Load load, int startIndex, int count);

        /// <summary>Counts exactly the rows GetJoinedOrgs lists for the user.</summary>
        int GetOrgsCountByUserId(int userId);

        /// <summary>All of the user's UserOrgMap rows (unpaged), each with its OrgId.</summary>
        List<UserOrgMap> GetOrgs(int userId);

        /// <summary>The id of the org the user is a member of (its earliest UserOrgMap row), or 0 when the user is in none.</summary>
        int GetOrgId(int userId);

        //============================= 游戏/服务器映射 =============================

        void InsertOrgGameMap(int orgId, int gameId, string gameName, DateTime createDate);

        void InsertOrgServerMap(int orgId, string orgName, int serverId, string serverName);

        bool IsOrgInGame(int orgId, int gameId);

        /// <summary>Adds a game map for the org and this game (with the game's name).</summary>
        void AddGame(int orgId, int gameId);

        /// <summary>Points the org's game map at this game (GameId and the game's GameName).</summary>
        void UpdateOrgGameMap(int orgId, int gameId);

        /// <summary>Points the org's server map at this server (ServerId and the server's ServerName).</summary>
        void UpdateOrgServerMap(int orgId, int serverId);

        /// <summary>The servers the org is mapped to (OrgServerMap).</summary>
        List<Server> GetServersByOrgID(int orgId);

        //============================= 会员 =============================

        /// <summary>Stores the user's membership request or membership (UserOrgMap with RoleId, State and JoinOrgTime now) and returns the org joined (it becomes FeedParam.org).</summary>
        Org InsertUserOrgMap(int userId, int orgId, int roleId, int state);

        /// <summary>Makes the user a member with this role and state (2 and 2 from the approval path): sets RoleId and State on the user's UserOrgMap row of the org, or inserts one (JoinOrgTime now) when there is none.</summary>
        void AddMember(int userId, int orgId, int roleId, int state);

        void DeleteMember(int orgId, int userId);

        /// <summary>True when the user has a UserOrgMap row in the org, whatever its state.</summary>
        bool IsUserInOrg(int userId, int orgId);

        /// <summary>The RoleId of the user's UserOrgMap row in the org, or 0 when the user has none.</summary>
        int Role(int userId, int orgId);

        /// <summary>The UserOrgMap rows of the org's administrators (RoleId other than the ordinary member role 2), each with its User and Org filled.</summary>
        List<UserOrgMap> GetAdministratorsByOrgID(int orgId);

        /// <summary>The org's approved members (State 2) other than userId, earliest join first, paged by startIndex and count.</summary>
        List<User> GetUser(int userId, int orgId, int startIndex, int count);

        /// <summary>All of the org's approved members (State 2), earliest join first, paged by startIndex and count.</summary>
        List<User> GetAllMembers(int orgId, int startIndex, int count);

        /// <summary>Counts exactly the members GetAllMembers lists for the org.</summary>
        int GetMembersCount(int orgId);

        /// <summary>The ids of all of the org's approved members (State 2).</summary>
        List<int> GetUserIDByOrgID(int orgId);

        /// <summary>The users whose membership of the org awaits approval (State other than 2), other than userId, earliest request first, paged by startIndex and count.</summary>
        List<User> GetUnapproveMembers(int orgId, int userId, int startIndex, int count);

        /// <summary>Counts the users whose membership of the org awaits approval (State other than 2).</summary>
        int GetUnapproveMembersCount(int orgId);

        DateTime GetJoinedOrgTime(int orgId, int userId);

        User GetUsersInfo(int userId);

        //============================= 权限 =============================

        /// <summary>Stores one permission row (OrgPopedom: OrgId, UserId, Category, Access) of the org: Category 1 to 5 (access, diary view, diary remark, message view, message) with its Access value.</summary>
        void AddDefaultOrgPD(int orgId, int userId, int category, int access);

        /// <summary>The org's permission rows (OrgPopedom), ordered by Category.</summary>
        List<OrgPopedom> GetOrgPdInfo(int orgId);

        /// <summary>Sets Access on the org's permission row of this Category (1 to 5).</summary>
        void UpdateOrgPdInfo(int orgId, int category, int access);

        //============================= 友好公会 =============================

        /// <summary>True when an OrgFriendship row (confirmed or not) links the two orgs, in either direction.</summary>
        bool Exist(int orgId, int orgFriendId);

        OrgFriendship Insert(OrgFriendship orgFriendship);

        /// <summary>Stores a friendship request from orgId to orgFriendId (IsConfirmed false, CreateDate now) and returns it with its new ID.</summary>
        OrgFriendship AddOrgFriendship(int orgId, int orgFriendId);

        /// <summary>Confirms the friendship request between the two orgs (IsConfirmed true).</summary>
        void ThroughOrgFriendship(int orgId, int orgFriendId);

        /// <summary>The orgs linked to the org by a confirmed OrgFriendship, in either direction,, ordered by id, paged by startIndex and count.</summary>
        List<Org> GetFriendOrgs(int orgId, int startIndex, int count);

        /// <summary>Counts exactly the orgs GetFriendOrgs lists for the org.</summary>
        int GetApproveOrgsCount(int orgId);

        /// <summary>The orgs whose friendship request to the org (OrgFriendId = orgId) is not confirmed yet, oldest request first, paged by startIndex and count.</summary>
        List<Org> GetUnapproveOrgs(int orgId, int startIndex, int count);

        /// <summary>Counts exactly the orgs GetUnapproveOrgs lists for the org.</summary>
        int GetUnapproveOrgsCount(int orgId);
    }
}
