using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider.Enumeration;

namespace RenneDor.Dornevik.DataProvider
{
    public class AccountRepository : Repository, IAccountRepository
    {
        public User InsertUser(User user)
        {
            Insert(user, "Users");
            user.Profile.ID = user.ID;
            Insert(user.Profile);
            user.Contact.ID = user.ID;
            Insert(user.Contact);
            foreach (var group in user.FriendGroups)
            {
                group.UserId = user.ID;
                Insert(group);
            }
            foreach (var code in user.VerifyCodes)
            {
                code.UserId = user.ID;
                Insert(code);
            }
            return user;
        }

        public void UppdateDefaultProfileAndContact_Userid(int userId)
        {
            Execute("update Profile set UserId = @userId where ID = @userId; update Contact set UserId = @userId where ID = @userId", new { userId });
        }

        public bool ChangePassword(string email, string encodedPassword)
        {
            throw new NotImplementedException();
        }

        public int GetCountByEmail(string email)
        {
            throw new NotImplementedException();
        }

        public void UpdateOnline(int userId, bool online)
        {
            Execute("update Users set IsOnline = @online where ID = @userId", new { userId, online });
        }

        public void AddStatus(UserStatus status)
        {
            throw new NotImplementedException();
        }

        public void SaveAvatar(int userId)
        {
            throw new NotImplementedException();
        }

        public bool UpdateProfile(Profile profile)
        {
            throw new NotImplementedException();
        }

        public string GetTrueNameByUserId(int userId)
        {
            throw new NotImplementedException();
        }

        public User GetSingleByEmail(string email, Load loadWay)
        {
            return SingleUser("where u.Email = @email", new { email });
        }

        public User GetSingleById(int id)
        {
            return SingleUser("where u.ID = @id", new { id });
        }

        public User GetSingleById(int id, Load loadWay)
        {
            return GetSingleById(id);
        }

        public int GetAccountCountByBasicInfo(string city, int sex)
        {
            throw new NotImplementedException();
        }

        public List<User> GetAccountsByBasicInfo(string city, int sex, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public List<User> GetAccountsByName(string name, Load loadWay)
        {
            throw new NotImplementedException();
        }

        public List<User> GetAccountsByName(string name, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public List<int> GetAccountIdsByName(string name)
        {
            throw new NotImplementedException();
        }

        public List<User> GetAccountsByOrgId(int orgId, Load loadWay)
        {
            return Users("join UserOrgMap m on m.UserId = u.ID where m.OrgId = @orgId and m.State = 2 order by m.JoinOrgTime, m.ID", new { orgId });
        }

        public bool UpdateContact(Contact contact)
        {
            throw new NotImplementedException();
        }

        public List<Org> SelectAllInfo()
        {
            return new OrgRepository().Orgs("order by o.ID");
        }

        public Profile GetProfileInfo(int userId)
        {
            throw new NotImplementedException();
        }

        public int GetOnlineNumByOrg(int orgId)
        {
            return Scalar<int>("select count(*) from Users u join UserOrgMap m on m.UserId = u.ID where m.OrgId = @orgId and m.State = 2 and u.IsOnline", new { orgId });
        }

        public void UpdateRssAddressByUserId(int userId, string rssAddress, string blogSource)
        {
            throw new NotImplementedException();
        }

        public void UpdateLastLoginDate(int userId)
        {
            Execute("update Users set LastLoginDate = now() where ID = @userId", new { userId });
        }

        public string GetRoleNameByUserId(int userId)
        {
            throw new NotImplementedException();
        }

        public List<User> GetRandomUser(int excludeUserId)
        {
            throw new NotImplementedException();
        }

        public Contact GetContact(int userId)
        {
            throw new NotImplementedException();
        }

        public string UpdateBaseInfo(int userId, string gender, bool? ckGender, DateTime birthday, bool? ckBirthday, string constellation, bool? ckConstellation, string zodia, bool? ckZodia, string bloodType, bool? ckBloodType, string hometown, bool? ckHometown, string body, bool? ckBody, string emotional, bool? ckEmotional, string datingPurpose, bool? ckDatingPurpose, string currentStatus, bool? ckCurrentStatus)
        {
            throw new NotImplementedException();
        }

        public void AddUserGameMapInfo(int userId, int gameId)
        {
            throw new NotImplementedException();
        }

        public void UpdateUserGameMap(int userId, int gameId)
        {
            throw new NotImplementedException();
        }
    }
}
