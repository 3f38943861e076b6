using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider.Enumeration;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 用户账户数据访问。A User is always returned with its GameRole rows (each with Game and Server), its Profile and its Contact.
    /// </summary>
    public interface IAccountRepository
    {
        /// <summary>Inserts the user with its Profile, Contact, FriendGroups and VerifyCodes; sets user.ID (the caller reads user.ID afterwards) and returns the user.</summary>
        User InsertUser(User user);

        /// <summary>Links the default Profile and Contact rows stored with the new user to userId.</summary>
        void UppdateDefaultProfileAndContact_Userid(int userId);

        /// <summary>Sets the (already encoded) password of the user with this email; true when a user was updated.</summary>
        bool ChangePassword(string email, string encodedPassword);

        int GetCountByEmail(string email);

        void UpdateOnline(int userId, bool online);

        /// <summary>Stores the status (mood) row and makes it the user's CurrentMood, CurrentMoodUpdateTime = its UpdateTime.</summary>
        void AddStatus(UserStatus status);

        /// <summary>Records that the user has saved a new avatar (logo): sets the user's AvatarUpdateTime to now.</summary>
        void SaveAvatar(int userId);

        /// <summary>Updates the user's Profile row with profile's values; AccountService.UpdateProfile(AccountContract) fills profile.ID with the user's ID, so the row is found by that ID; values left null keep the stored ones (that form fills only four); true when a row was updated.</summary>
        bool UpdateProfile(Profile profile);

        string GetTrueNameByUserId(int userId);

        User GetSingleByEmail(string email, Load loadWay);

        User GetSingleById(int id);

        User GetSingleById(int id, Load loadWay);

        /// <summary>Counts exactly the users that GetAccountsByBasicInfo(city, sex, ...) lists.</summary>
        int GetAccountCountByBasicInfo(string city, int sex);

        /// <summary>Users whose profile city (Hometown) is city and whose Gender is sex (as text), by id, paged by startIndex and count.</summary>
        List<User> GetAccountsByBasicInfo(string city, int sex, int startIndex, int count);

        /// <summary>Users whose TrueName is name (AccountService.ExistName checks a name is taken with it).</summary>
        List<User> GetAccountsByName(string name, Load loadWay);

        /// <summary>Users whose TrueName contains name, by id, paged by startIndex and count.</summary>
        List<User> GetAccountsByName(string name, int startIndex, int count);

        /// <summary>Ids of the users that GetAccountsByName(name, startIndex, count) matches, unpaged (the search counts them).</summary>
        List<int> GetAccountIdsByName(string name);

        /// <summary>The members of the org (through UserOrgMap).</summary>
        List<User> GetAccountsByOrgId(int orgId, Load loadWay);

        bool UpdateContact(Contact contact);

        List<Org> SelectAllInfo();

        Profile GetProfileInfo(int userId);

        /// <summary>Number of the org's members (UserOrgMap) that are online (IsOnline).</summary>
        int GetOnlineNumByOrg(int orgId);

        void UpdateRssAddressByUserId(int userId, string rssAddress, string blogSource);

        void UpdateLastLoginDate(int userId);

        /// <summary>The RoleName of the user's first GameRole, null if the user has none.</summary>
        string GetRoleNameByUserId(int userId);

        /// <summary>Six users picked at random, never the user excludeUserId itself.</summary>
        List<User> GetRandomUser(int excludeUserId);

        Contact GetContact(int userId);

        /// <summary>Updates these base fields of the user's Profile and their Is...Display flags; returns the outcome as text for the front end: "true" when the profile was updated, else "false".</summary>
        string UpdateBaseInfo(int userId, string gender, bool? ckGender, DateTime birthday, bool? ckBirthday, string constellation, bool? ckConstellation, string zodia, bool? ckZodia, string bloodType, bool? ckBloodType, string hometown, bool? ckHometown, string body, bool? ckBody, string emotional, bool? ckEmotional, string datingPurpose, bool? ckDatingPurpose, string currentStatus, bool? ckCurrentStatus);

        /// <summary>Stores a UserGameMap row linking the user to the game (with the game's name and icon).</summary>
        void AddUserGameMapInfo(int userId, int gameId);

        /// <summary>Adds gameId (the game of the user's updated role) to the user's UserGameMap rows when the user doesn't have it; the other games stay.</summary>
        void UpdateUserGameMap(int userId, int gameId);
    }
}
