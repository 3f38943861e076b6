/*
 * Reads and writes user accounts and the rows around them (profile, contact, status, game and
 * guild links). It runs SQL text through the Repository base class helpers, with values bound as
 * named parameters from anonymous objects or entities. Several queries use the alias u for Users,
 * and the guild queries count only UserOrgMap rows with State 2. InsertUser gives Profile and
 * Contact the user's ID as their own ID. UppdateDefaultProfileAndContact_Userid later copies that
 * ID into UserId, the column the profile and contact lookups match on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider.Enumeration;

namespace RenneDor.Dornevik.DataProvider
{
    public class AccountRepository : Repository, IAccountRepository
    {
        /// <summary>The users whose profile has this Hometown (city) and Gender (sex).</summary>
        private const string BasicInfo = "join Profile p on p.UserId = u.ID where p.Hometown = @city and p.Gender = cast(@sex as text)";

        /// <summary>
        /// Writes the user row to table Users, then its child rows. user.ID is read after the first
        /// Insert, and a null Profile or Contact makes the method throw.
        /// </summary>
        public User InsertUser(User user)
        {
            Insert(user, "Users");
            // Profile and Contact take the user's ID as their own ID. Their UserId is set
            // separately by UppdateDefaultProfileAndContact_Userid.
            user.Profile.ID = user.ID;
            Insert(user.Profile);
            user.Contact.ID = user.ID;
            Insert(user.Contact);
            // Each friend group and verify code gets UserId set before it is inserted. GameRole
            // entries are not written here.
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
            // Both updates match on ID = @userId, which finds the rows because InsertUser gave the
            // profile and contact the user's ID.
            Execute("update Profile set UserId = @userId where ID = @userId; update Contact set UserId = @userId where ID = @userId", new { userId });
        }

        public bool ChangePassword(string email, string encodedPassword)
        {
            // The password is stored as passed. The result is true when Execute returns more than
            // zero, so an unknown email gives false.
            return Execute("update Users set Password = @encodedPassword where Email = @email", new { email, encodedPassword }) > 0;
        }

        public int GetCountByEmail(string email)
        {
            return Scalar<int>("select count(*) from Users where Email = @email", new { email });
        }

        public void UpdateOnline(int userId, bool online)
        {
            Execute("update Users set IsOnline = @online where ID = @userId", new { userId, online });
        }

        public void AddStatus(UserStatus status)
        {
            Insert(status);
            // The parameter names match UserStatus properties, so CurrentMood always holds the
            // last status added through this method.
            Execute("update Users set CurrentMood = @Content, CurrentMoodUpdateTime = @UpdateTime where ID = @UserId", status);
        }

        public void SaveAvatar(int userId)
        {
            // now() takes the database clock, not the application's.
            Execute("update Users set AvatarUpdateTime = now() where ID = @userId", new { userId });
        }

        public bool UpdateProfile(Profile profile)
        {
            // Every Profile property except ID and UserId becomes a column name in the SQL.
            var columns = typeof(Profile).GetProperties().Select(p => p.Name).Where(c => c != "ID" && c != "UserId");
            // Each column becomes col = coalesce(@col, col), so a profile with only Motto set
            // updates Motto and keeps every other stored value. Rows are matched by ID, not
            // UserId.
            return Execute("update Profile set " + string.Join(", ", columns.Select(c => c + " = coalesce(@" + c + ", " + c + ")")) + " where ID = @ID", profile) > 0;
        }

        public string GetTrueNameByUserId(int userId)
        {
            return Scalar<string>("select TrueName from Users where ID = @userId", new { userId });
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
            // BasicInfo relies on the alias u for Users. sex is cast to text, so sex 1 matches
            // Gender '1'.
            return Scalar<int>("select count(*) from Users u " + BasicInfo, new { city, sex });
        }

        public List<User> GetAccountsByBasicInfo(string city, int sex, int startIndex, int count)
        {
            // startIndex is the number of rows skipped and count the page size: startIndex 20 with
            // count 10 gives the 21st to 30th match in ID order.
            return Users(BasicInfo + " order by u.ID offset @startIndex limit @count", new { city, sex, startIndex, count });
        }

        public List<User> GetAccountsByName(string name, Load loadWay)
        {
            return Users("where u.TrueName = @name order by u.ID", new { name });
        }

        public List<User> GetAccountsByName(string name, int startIndex, int count)
        {
            // Substring match on TrueName. Under LIKE, any % or _ inside name also acts as a
            // wildcard.
            return Users("where u.TrueName like '%' || @name || '%' order by u.ID offset @startIndex limit @count", new { name, startIndex, count });
        }

        public List<int> GetAccountIdsByName(string name)
        {
            return Query<int>("select ID from Users where TrueName like '%' || @name || '%' order by ID", new { name });
        }

        public List<User> GetAccountsByOrgId(int orgId, Load loadWay)
        {
            // Only maps with State 2 are returned, ordered by join time with the map ID breaking
            // ties.
            return Users("join UserOrgMap m on m.UserId = u.ID where m.OrgId = @orgId and m.State = 2 order by m.JoinOrgTime, m.ID", new { orgId });
        }

        public bool UpdateContact(Contact contact)
        {
            return Update(contact);
        }

        public List<Org> SelectAllInfo()
        {
            // Delegates to a new OrgRepository with an ordering clause on ID.
            return new OrgRepository().Orgs("order by o.ID");
        }

        public Profile GetProfileInfo(int userId)
        {
            // Matches on UserId, not on ID.
            return Single<Profile>("select * from Profile where UserId = @userId", new { userId });
        }

        public int GetOnlineNumByOrg(int orgId)
        {
            // Counts State 2 members whose IsOnline is true.
            return Scalar<int>("select count(*) from Users u join UserOrgMap m on m.UserId = u.ID where m.OrgId = @orgId and m.State = 2 and u.IsOnline", new { orgId });
        }

        public void UpdateRssAddressByUserId(int userId, string rssAddress, string blogSource)
        {
            Execute("update Users set RssAddress = @rssAddress, BlogSource = @blogSource where ID = @userId", new { userId, rssAddress, blogSource });
        }

        public void UpdateLastLoginDate(int userId)
        {
            Execute("update Users set LastLoginDate = now() where ID = @userId", new { userId });
        }

        public string GetRoleNameByUserId(int userId)
        {
            // Returns the RoleName of the user's lowest-ID game role.
            return Scalar<string>("select RoleName from GameRole where userId = @userId order by ID limit 1", new { userId });
        }

        public List<User> GetRandomUser(int excludeUserId)
        {
            // Returns up to six users other than excludeUserId, in a random order on each call.
            return Users("where u.ID <> @excludeUserId order by random() limit 6", new { excludeUserId });
        }

        public Contact GetContact(int userId)
        {
            return Single<Contact>("select * from Contact where UserId = @userId", new { userId });
        }

        public string UpdateBaseInfo(int userId, string gender, bool? ckGender, DateTime birthday, bool? ckBirthday, string constellation, bool? ckConstellation, string zodia, bool? ckZodia, string bloodType, bool? ckBloodType, string hometown, bool? ckHometown, string body, bool? ckBody, string emotional, bool? ckEmotional, string datingPurpose, bool? ckDatingPurpose, string currentStatus, bool? ckCurrentStatus)
        {
            // Unlike UpdateProfile, every listed column is overwritten with the value passed, so a
            // null display flag stores null. Rows are matched by UserId.
            var changed = Execute("update Profile set Gender = @gender, IsGenderDisplay = @ckGender, Birthday = @birthday, IsBirthdayDisplay = @ckBirthday, Constellation = @constellation, IsConstellationDisplay = @ckConstellation, " +
                "Zodia = @zodia, IsZodiaDisplay = @ckZodia, BloodType = @bloodType, IsBloodTypeDisplay = @ckBloodType, Hometown = @hometown, IsHometownDisplay = @ckHometown, Body = @body, IsBodyDisplay = @ckBody, " +
                "Emotional = @emotional, IsEmotionalDisplay = @ckEmotional, DatingPurpose = @datingPurpose, IsDatingPurposeDisplay = @ckDatingPurpose, CurrentStatus = @currentStatus, IsCurrentStatusDisplay = @ckCurrentStatus where UserId = @userId",
                new { userId, gender, ckGender, birthday, ckBirthday, constellation, ckConstellation, zodia, ckZodia, bloodType, ckBloodType, hometown, ckHometown, body, ckBody, emotional, ckEmotional, datingPurpose, ckDatingPurpose, currentStatus, ckCurrentStatus });
            // The result is the string true or false, not a bool.
            return changed > 0 ? "true" : "false";
        }

        public void AddUserGameMapInfo(int userId, int gameId)
        {
            // The insert-select copies Name and GameIcon from Game. An unknown gameId inserts
            // nothing, and each repeated call inserts another row.
            Execute("insert into UserGameMap (UserId, GameId, GameName, GameIcon) select @userId, ID, Name, GameIcon from Game where ID = @gameId", new { userId, gameId });
        }

        public void UpdateUserGameMap(int userId, int gameId)
        {
            // The same insert, but skipped when the user already has a row for this game, so two
            // calls leave one row.
            Execute("insert into UserGameMap (UserId, GameId, GameName, GameIcon) select @userId, ID, Name, GameIcon from Game where ID = @gameId " +
                "and not exists (select 1 from UserGameMap where UserId = @userId and GameId = @gameId)", new { userId, gameId });
        }
    }
}
