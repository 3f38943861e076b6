using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider.Enumeration;

namespace RenneDor.Dornevik.DataProvider
{
    public class OrgRepository : Repository, IOrgRepository
    {
        public Org InsertOrg(string name, int gameId, int serverId, string description, string url, DateTime createDate, int creator)
        {
            throw new NotImplementedException();
        }

        public void DeleteOrg(int orgId)
        {
            throw new NotImplementedException();
        }

        public Org GetOrgByName(string orgName)
        {
            throw new NotImplementedException();
        }

        public Org GetOrgByOrgId(int orgId)
        {
            throw new NotImplementedException();
        }

        public Org GetOrgInfo(int orgId)
        {
            throw new NotImplementedException();
        }

        public void SetStatus(int orgId, string status)
        {
            throw new NotImplementedException();
        }

        public void SetAnnouncements(int orgId, string announcements)
        {
            throw new NotImplementedException();
        }

        public void SetLogo(int orgId, string orgLogo)
        {
            throw new NotImplementedException();
        }

        public Org SetDesc(int orgId, string desc)
        {
            throw new NotImplementedException();
        }

        public void UpdateOrg_Rul_Description(int orgId, string description, string url)
        {
            throw new NotImplementedException();
        }

        public OrgContact GetOrgContact(int orgId)
        {
            throw new NotImplementedException();
        }

        public OrgContact SetContact(int orgId, string qq, string yy, string email)
        {
            throw new NotImplementedException();
        }

        public int GetAllOrgsCount()
        {
            throw new NotImplementedException();
        }

        public List<Org> GetOrgsByName(string name, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int GetOrgsCountByName(string name)
        {
            throw new NotImplementedException();
        }

        public List<Org> GetOrgList(string name, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public List<Org> GetOrgList(int serverId, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public List<int> GetOrgIDSByName(string name)
        {
            throw new NotImplementedException();
        }

        public List<int> GetOrgIDSByServerID(int serverId)
        {
            throw new NotImplementedException();
        }

        public List<Org> GetOrgsByServerId(int serverId, int count)
        {
            throw new NotImplementedException();
        }

        public List<Org> GetOrgsByOwner(int userId, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int GetOrgsCountByOwner(int userId)
        {
            throw new NotImplementedException();
        }

        public List<UserOrgMap> GetJoinedOrgs(int userId, Load load, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int GetOrgsCountByUserId(int userId)
        {
            throw new NotImplementedException();
        }

        public List<UserOrgMap> GetOrgs(int userId)
        {
            throw new NotImplementedException();
        }

        public int GetOrgId(int userId)
        {
            throw new NotImplementedException();
        }

        public void InsertOrgGameMap(int orgId, int gameId, string gameName, DateTime createDate)
        {
            throw new NotImplementedException();
        }

        public void InsertOrgServerMap(int orgId, string orgName, int serverId, string serverName)
        {
            throw new NotImplementedException();
        }

        public bool IsOrgInGame(int orgId, int gameId)
        {
            throw new NotImplementedException();
        }

        public void AddGame(int orgId, int gameId)
        {
            throw new NotImplementedException();
        }

        public void UpdateOrgGameMap(int orgId, int gameId)
        {
            throw new NotImplementedException();
        }

        public void UpdateOrgServerMap(int orgId, int serverId)
        {
            throw new NotImplementedException();
        }

        public List<Server> GetServersByOrgID(int orgId)
        {
            throw new NotImplementedException();
        }

        public Org InsertUserOrgMap(int userId, int orgId, int roleId, int state)
        {
            throw new NotImplementedException();
        }

        public void AddMember(int userId, int orgId, int roleId, int state)
        {
            throw new NotImplementedException();
        }

        public void DeleteMember(int orgId, int userId)
        {
            throw new NotImplementedException();
        }

        public bool IsUserInOrg(int userId, int orgId)
        {
            throw new NotImplementedException();
        }

        public int Role(int userId, int orgId)
        {
            throw new NotImplementedException();
        }

        public List<UserOrgMap> GetAdministratorsByOrgID(int orgId)
        {
            throw new NotImplementedException();
        }

        public List<User> GetUser(int userId, int orgId, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public List<User> GetAllMembers(int orgId, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int GetMembersCount(int orgId)
        {
            throw new NotImplementedException();
        }

        public List<int> GetUserIDByOrgID(int orgId)
        {
            throw new NotImplementedException();
        }

        public List<User> GetUnapproveMembers(int orgId, int userId, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int GetUnapproveMembersCount(int orgId)
        {
            throw new NotImplementedException();
        }

        public DateTime GetJoinedOrgTime(int orgId, int userId)
        {
            throw new NotImplementedException();
        }

        public User GetUsersInfo(int userId)
        {
            throw new NotImplementedException();
        }

        public void AddDefaultOrgPD(int orgId, int userId, int category, int access)
        {
            throw new NotImplementedException();
        }

        public List<OrgPopedom> GetOrgPdInfo(int orgId)
        {
            throw new NotImplementedException();
        }

        public void UpdateOrgPdInfo(int orgId, int category, int access)
        {
            throw new NotImplementedException();
        }

        public bool Exist(int orgId, int orgFriendId)
        {
            throw new NotImplementedException();
        }

        public OrgFriendship Insert(OrgFriendship orgFriendship)
        {
            throw new NotImplementedException();
        }

        public OrgFriendship AddOrgFriendship(int orgId, int orgFriendId)
        {
            throw new NotImplementedException();
        }

        public void ThroughOrgFriendship(int orgId, int orgFriendId)
        {
            throw new NotImplementedException();
        }

        public List<Org> GetFriendOrgs(int orgId, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int GetApproveOrgsCount(int orgId)
        {
            throw new NotImplementedException();
        }

        public List<Org> GetUnapproveOrgs(int orgId, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public int GetUnapproveOrgsCount(int orgId)
        {
            throw new NotImplementedException();
        }
    }
}
