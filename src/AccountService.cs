/*
 * Handles user accounts: registration, credential and email checks, password change and reset by
 * mail, and reads and updates of profile, contact, online state and account lookups. Most methods
 * pass straight through to the account repository. Where a method returns accounts, it converts
 * each User entity to an AccountContract with ConverToAccountContract, and where a Load value is
 * taken it goes to both the query and the conversion. Register builds a whole User graph, inserts
 * it, and then runs the dependent steps in order: profile and contact fixup, authorization setup,
 * message channel setup, and login bookkeeping. Methods that read contextService.User act on the
 * signed-in user, so that context must be set.
 */
using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider;
using RenneDor.Dornevik.DataProvider.Enumeration;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.Core.Common;
using RenneDor.Dornevik.Core.Security;
using RenneDor.Dornevik.BusinessServices.mail;
using RenneDor.Dornevik.BusinessServices.Extensions;
using RenneDor.Dornevik.BusinessServices.Mail;
using RenneDor.Dornevik.Core.EventMessages;
using RenneDor.Dornevik.Core;

namespace RenneDor.Dornevik.BusinessServices
{
    public class AccountService
    {

        private readonly IAccountRepository accountRepository;
        private readonly FriendGroupService friendGroupService;
        private readonly EMailService mailService;
        private readonly IHzPyRepository hzpyRepository;
        private readonly IFeedRepository feedRepository;
        private readonly ContextService contextService;
        private readonly AuthorizeService authorizeService;
        private readonly MessageService messageService;

        /// <summary>
        /// With this constructor every collaborator field stays null, so any method that reaches a
        /// repository or service on such an instance throws NullReferenceException.
        /// </summary>
        public  AccountService(){}

        public AccountService(IAccountRepository accountRepository,
                              FriendGroupService friendGroupService,
                              EMailService mailService,
                              IFeedRepository feedRepository,
                              IHzPyRepository hzpyRepository,
                              ContextService contextService,
                              AuthorizeService authorizeService,
                              MessageService messageService,
                              MessageBus bus)
        {
            this.accountRepository = accountRepository;
            this.friendGroupService = friendGroupService;
            this.mailService = mailService;
            this.feedRepository = feedRepository;
            this.hzpyRepository = hzpyRepository;
            this.contextService = contextService;
            this.authorizeService = authorizeService;
            this.messageService = messageService;
        }


        /// <summary>
        /// Only the encoded form of the password, from CryptographyManager, is put on the entity.
        /// Status starts at MembershipStatus.检验邮箱, so ValidateUser reports that value for the new
        /// account until something else changes it.
        /// </summary>
        public virtual AccountContract Register(AccountContract account)
        {
            var user = new User
                           {
                               Password = CryptographyManager.EncodePassowrd(account.Password),
                               Email = account.Email,
                               CreateDate = DateTime.Now,
                               JoinOrgTime = DateTime.Now,
                               IsOnline = false,
                               Status = (int)MembershipStatus.检验邮箱,
                               TrueName = account.TrueName,
                               Profile = new Profile(),
                               Contact = new Contact()
                           };

            // Copies each default group from friendGroupService by name only into the new user's
            // FriendGroups, so they reach InsertUser as part of the same User object.
            foreach (FriendGroupContract fc in friendGroupService.GetDefaultGroups())
            {
                user.FriendGroups.Add(new FriendGroup
                                          {
                                              GroupName = fc.GroupName,
                                          });
            }
            //Add VerifyCode
            var verify = new VerifyCode()
                             {
                                 CodeType = (int)VerifyCodeType.RegistVerify,
                                 Code = Guid.NewGuid().ToString(),
                                 CreateDate = DateTime.Now,
                                 SendDate = DateTime.Now,
                                 ExpireDate = DateTime.Now.AddDays(30)
                             };
            // The registration code is a fresh GUID string with ExpireDate 30 days after creation.
            // For example, a code created on day D expires on day D+30. It is attached before the
            // insert, like the friend groups.
            user.VerifyCodes.Add(verify);

            // InsertUser returns the stored entity. Its ID is the key for every call that follows,
            // so those calls must stay after this one.
            User newUser = accountRepository.InsertUser(user);
            // Needs the new user's ID, which exists only after the insert.
            accountRepository.UppdateDefaultProfileAndContact_Userid(newUser.ID);
            // result feeds the message channel setup and the online and last-login updates below.
            var result = user.ConverToAccountContract();

            //初始化用户的权限信息
            authorizeService.InitialAuth(user.ID);
            //初始化用户到其他用户的消息通道及消息设置

            messageService.ToUsersMessage(result);

            // Registration finishes by marking the new user online and recording a last-login
            // date.
            UpdateOnline(result.ID, true);
            UpdateLastLoginDate(result.ID);
            // Returns a second conversion of the same User rather than result. Both come from the
            // entity as it stood after the insert.
            return user.ConverToAccountContract();
        }

        /// <summary>
        /// Finds the account by email with Load.None and compares encoded passwords. An unknown
        /// email and a wrong password both return 账户不存在, so a caller cannot tell which one failed.
        /// </summary>
        public virtual MembershipStatus ValidateUser(string email, string password)
        {
            var account = GetAccountByEmail(email, Load.None);
            if (account == null)
            {
                return MembershipStatus.账户不存在;
            }
            string encodePassword = CryptographyManager.EncodePassowrd(password);
            if (encodePassword != account.Password)
            {
                return MembershipStatus.账户不存在;
            }
            // Only 禁止登录 and 检验邮箱 pass through as themselves. Any other stored status value falls
            // out of the switch and is reported as 正常.
            switch ((int)account.Status)
            {
                case (int)MembershipStatus.禁止登录:
                    return MembershipStatus.禁止登录;
                case (int)MembershipStatus.检验邮箱:
                    return MembershipStatus.检验邮箱;
            }

            return MembershipStatus.正常;
        }

        /// <summary>
        /// Checks only that some account has this email: 正常 if one does, 账户不存在 if none does. The
        /// account's stored status is not consulted.
        /// </summary>
        public MembershipStatus ValidateMail(string email)
        {
            var result = MembershipStatus.正常;
            var account = GetAccountByEmail(email, Load.None);
            if (account == null)
            {
                result = MembershipStatus.账户不存在;
            }
            return result;
        }

        /// <summary>
        /// Checks a password against the signed-in user's account, found by the email in
        /// contextService.User. Returns false if no account matches that email or if the encoded
        /// passwords differ.
        /// </summary>
        public bool ValidatePassword(string password)
        {
            var account = GetAccountByEmail(contextService.User.Email, Load.None);
            if (account != null)
            {
                string encodePassword = CryptographyManager.EncodePassowrd(password);
                if (encodePassword == account.Password)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Stores the encoded password first, and if the repository reports failure, returns false
        /// without sending mail. The FindPassword mail carries the new password in userPassword.
        /// The return value is true only when Send gives ONO_EMAIL_SUCCESS, so a password that was
        /// stored can still produce false.
        /// </summary>
        public bool ChangePassword(string email, string newPassword)
        {
            var result = accountRepository.ChangePassword(email, CryptographyManager.EncodePassowrd(newPassword));
            if (!result)
            {
                return false;
            }
            var info = new MailParam();
            info.Category = MailCategory.FindPassword;
            info.ToAddress = email;
            info.userPassword = newPassword;
            return mailService.Send(info) == DorbeRioErrorMessage.ONO_EMAIL_SUCCESS ? true : false;
        }

        /// <summary>
        /// Acts only when ValidateMail returns 正常 for the email; otherwise it returns false and
        /// changes nothing.
        /// </summary>
        public bool ResetPassword(string email)
        {
            var result = false;
            if (MembershipStatus.正常 == ValidateMail(email))
            {
                var account = GetAccountByEmail(email, Load.None);
                // A new password replaces the stored one, and only the new one goes out by mail.
                var password = Guid.NewGuid().ToString("N").Substring(0, 12);
                // The new password is 12 hex characters: the first 12 of a GUID formatted with
                // "N", which has no dashes. If storing its encoded form fails, the method returns
                // false and no mail goes out.
                if (!accountRepository.ChangePassword(email, CryptographyManager.EncodePassowrd(password)))
                {
                    return false;
                }
                MailParam info = new MailParam();
                info.Category = MailCategory.ResetPassword;
                info.ToAddress = email;
                info.UserName = account.TrueName;
                info.Password = password;

                // The result of Send is not checked, so true here means the stored password
                // changed.
                mailService.Send(info);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Sends a RegisterSuccess mail, with rolename placed in the UserName field of the mail
        /// parameters.
        /// </summary>
        public void RegisterSuccessToUserEmail(string email, string rolename)
        {
            var info = new MailParam();
            info.Category = MailCategory.RegisterSuccess;
            info.ToAddress = email;
            info.UserName = rolename;

            mailService.Send(info);
        }

        /// <summary>
        /// True when the repository counts at least one account with this email.
        /// </summary>
        public virtual bool IsEmailAlreadyRegisted(string email)
        {
            return accountRepository.GetCountByEmail(email) > 0 ? true : false;
        }

        /// <summary>
        /// Runs the Load.Base name search and returns true when it yields at least one account. A
        /// null or empty list gives false.
        /// </summary>
        public bool ExistName(string name)
        {
            bool flag = false;
            var user = GetAccountsByName(name, Load.Base);
            if (user != null && user.Count != 0)
            {
                flag = true;
            }
            return flag;
        }

        public void UpdateOnline(int userID, bool online)
        {
            accountRepository.UpdateOnline(userID, online);
        }

        /// <summary>
        /// Builds the status record stamped with the current time, hands it to the repository, and
        /// returns that same instance.
        /// </summary>
        public UserStatus AddStatus(int userID, string status)
        {
            var statusInfo = new UserStatus();
            statusInfo.UserId = userID;
            statusInfo.Content = status;
            statusInfo.UpdateTime = DateTime.Now;
            accountRepository.AddStatus(statusInfo);
            return statusInfo;
        }

        public void UpdateUserLogo(int userID)
        {
            accountRepository.SaveAvatar(userID);
        }

        /// <summary>
        /// Copies only birthday, gender, hometown and website into a fresh Profile keyed by the
        /// account ID. Every other Profile field in the object sent to the repository keeps its
        /// default value.
        /// </summary>
        public bool UpdateProfile(AccountContract user)
        {
            var info = new Profile();
            info.ID = user.ID;
            info.Birthday = user.Birthday;
            info.Gender = user.Gender;
            info.Hometown = user.Hometown;
            info.Website = user.Website;
            return accountRepository.UpdateProfile(info);
        }

        public string GetTrueNameByUserId(int userId)
        {
            return accountRepository.GetTrueNameByUserId(userId);
        }

        /// <summary>
        /// Returns null when no user has this email.
        /// </summary>
        public AccountContract GetAccountByEmail(string email, Load loadWay)
        {
            AccountContract account = null;
            var user = accountRepository.GetSingleByEmail(email, loadWay);
            if (user != null)
            {
                account = user.ConverToAccountContract(loadWay);
            }
            return account;
        }

        /// <summary>
        /// Always queries and converts at Load.Base, and returns null when the id is not found.
        /// </summary>
        public virtual AccountContract GetAccountByID(int id)
        {
            AccountContract account = null;
            var user = accountRepository.GetSingleById(id, Load.Base);
            if (user != null)
            {
                account = user.ConverToAccountContract(Load.Base);
            }
            return account;
        }

        public virtual int GetAccountCountByBasicInfo(string city, int sex)
        {
            return accountRepository.GetAccountCountByBasicInfo(city, sex);
        }

        /// <summary>
        /// currentCount and countSize go unchanged to the repository as paging values. Each user is
        /// converted with the default conversion, not a Load value.
        /// </summary>
        public virtual List<AccountContract> GetAccountsByBasicInfo(string city, int sex,int currentCount, int countSize)
        {
            var users = accountRepository.GetAccountsByBasicInfo(city, sex, currentCount, countSize);
            var accounts = new List<AccountContract>();
            foreach (var user in users)
            {
                accounts.Add(user.ConverToAccountContract());
            }
            return accounts;
        }

        public virtual List<AccountContract> GetAccountsByName(string name, Load loadWay)
        {
            var accounts = new List<AccountContract>();
            var users = accountRepository.GetAccountsByName(name, loadWay);
            foreach (var user in users)
            {
                accounts.Add(user.ConverToAccountContract(loadWay));
            }
            return accounts;
        }

        /// <summary>
        /// The paging overload converts with the default ConverToAccountContract, whereas the Load
        /// overload above passes loadWay to the conversion.
        /// </summary>
        public List<AccountContract> GetAccountsByName(string name, int currentCount, int countSize)
        {
            var users = accountRepository.GetAccountsByName(name, currentCount, countSize);
            var accounts = new List<AccountContract>();
            foreach (var user in users)
            {
                accounts.Add(user.ConverToAccountContract());
            }
            return accounts;
        }

        /// <summary>
        /// Lists the members of an organization, queried and converted at Load.Base.
        /// </summary>
        public List<AccountContract> GetAccountsByOrgId(int id)
        {
            var accounts = new List<AccountContract>();
            var users = accountRepository.GetAccountsByOrgId(id, Load.Base);
            foreach (var user in users)
            {
                accounts.Add(user.ConverToAccountContract(Load.Base));
            }
            return accounts;
        }

        /// <summary>
        /// Reads the stored contact, overwrites each field and its display flag, then saves it. The
        /// mapping is offset by name: Phone goes to PhoneNumber and PhoneNumber goes to
        /// MobileNumber. If GetContact returns null, the first assignment throws
        /// NullReferenceException.
        /// </summary>
        public bool UpdateContact(int userId, string Address, bool? ckAddress, string Phone, bool? ckPhoneNumber, string PhoneNumber, bool? ckMobileNumber, string QQ, bool? ckQQ, string MSN, bool? ckMSN)
        {
            var info = GetContact(userId);
            info.Address = Address;
            info.IsAddressDisplay = ckAddress;
            info.PhoneNumber = Phone;
            info.IsPhoneNumberDisplay = ckPhoneNumber;
            info.MobileNumber = PhoneNumber;
            info.IsMobileNumberDisplay = ckMobileNumber;
            info.QQ = QQ;
            info.IsQQDisplay = ckQQ;
            info.MSN = MSN;
            info.IsMSNDisplay = ckMSN;
            return accountRepository.UpdateContact(info);
        }

        public List<Org> SlectAllInfo()
        {
          return  accountRepository.SelectAllInfo();
        }

        /// <summary>
        /// 获取用户详细资料
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public Profile GetProfileInfo(int userid)
        {
            return accountRepository.GetProfileInfo(userid);
        }

        /// <summary>
        /// 根据组织ID读取该组织内在线成员总数
        /// </summary>
        /// <param name="orgId"></param>
        /// <returns></returns>
        public int GetOnlineNumByOrg(int orgId)
        {
            return accountRepository.GetOnlineNumByOrg(orgId);
        }


        public void UpdateUserRssAddress(int userId, string rssAddress, string blogSource)
        {
            accountRepository.UpdateRssAddressByUserId(userId, rssAddress, blogSource);
        }

        public void UpdateLastLoginDate(int userId)
        {
            accountRepository.UpdateLastLoginDate(userId);
        }

        public virtual string GetRoleNameByUserId(int userId)
        {
            var role = accountRepository.GetRoleNameByUserId(userId);
            return role;
        }

        /// <summary>
        /// The repository picks the random users, given the signed-in user's ID from
        /// contextService.
        /// </summary>
        public virtual List<AccountContract> GetRandomAccount()
        {
            var list = new List<AccountContract>();
            var users = accountRepository.GetRandomUser(contextService.User.ID);
            foreach (var user in users)
            {
                list.Add(user.ConverToAccountContract());                
            }
            return list;
        }


        public Contact GetContact(int userId)
        {
            return accountRepository.GetContact(userId);
        }

        /// <summary>
        /// Loads the stored profile, overwrites the six interest fields and their display flags,
        /// and saves it. The repository's result is not returned.
        /// </summary>
        public void UpdateProfile(int userId, string Character, bool? ckCharacter, string Interests, bool? ckInterests, string Games, bool? ckGames, string Music, bool? ckMusic, string Books, bool? ckBooks, string Movie, bool? ckMovie)
        {
            var profie = GetProfileInfo(userId);
            profie.Character = Character;
            profie.IsCharacterDisplay = ckCharacter;
            profie.Interests = Interests;
            profie.IsInterestsDisplay = ckInterests;
            profie.Games = Games;
            profie.IsGamesDisplay = ckGames;
            profie.Music = Music;
            profie.IsMusicDisplay = ckMusic;
            profie.Books = Books;
            profie.IsBooksDisplay = ckBooks;
            profie.Movie = Movie;
            profie.IsMovieDisplay = ckMovie;
            accountRepository.UpdateProfile(profie);
        }

        /// <summary>
        /// Forwards every value and display flag unchanged and returns the repository's string as
        /// is.
        /// </summary>
        public string UpdateBaseInfo(int userId, string gender, bool? ckGender, DateTime Birthday, bool? ckBirthday, string Constellation, bool? ckConstellation, string Zodia, bool? ckZodia, string BloodType, bool? ckBloodType, string Hometown, bool? ckHometown, string Body, bool? ckBody, string Emotional, bool? ckEmotional, string DatingPurpose, bool? ckDatingPurpose, string CurrentStatus, bool? ckCurrentStatus)
        {
            return accountRepository.UpdateBaseInfo(userId, gender, ckGender, Birthday, ckBirthday, Constellation, ckConstellation, Zodia, ckZodia, BloodType, ckBloodType, Hometown, ckHometown, Body, ckBody, Emotional, ckEmotional, DatingPurpose, ckDatingPurpose, CurrentStatus, ckCurrentStatus);
        }

        public void AddUserGameMapInfo(int userid, int gameid)
        {
           accountRepository.AddUserGameMapInfo(userid, gameid);
        }
    }
}
