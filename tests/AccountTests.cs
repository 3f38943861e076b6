/*
 * Tests AccountService and related services with xUnit through the ServiceTest base. Each test
 * makes its own accounts with NewUser, mostly with Unique names so runs do not collide. Results
 * are checked through the services, through raw Sql queries and, for mail, through Mailbox.Sent.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.BusinessServices;
using RenneDor.Dornevik.DataProvider;
using RenneDor.Dornevik.DataProvider.Enumeration;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    public class AccountTests : ServiceTest
    {
        public AccountTests(ServicesFixture fixture) : base(fixture) { }

        [Fact]
        public void RegisterStoresTheAccountWithItsRowsAndOneWelcomeNotice()
        {
            // The name given here must appear in the welcome notice checked below.
            var user = NewUser("新玩家");
            var accounts = Get<AccountService>();

            var stored = accounts.GetAccountByID(user.ID);
            // A new account waits for email verification (检验邮箱) and is marked online.
            Assert.Equal(MembershipStatus.检验邮箱, stored.Status);
            Assert.True(stored.IsOnline);
            Assert.Equal(user.ID, accounts.GetProfileInfo(user.ID).UserId);
            Assert.Equal(user.ID, accounts.GetContact(user.ID).UserId);
            // Registration stores exactly one registration verify code with a non-empty code.
            Assert.Equal(1, Sql<int>("select count(*) from VerifyCode where UserId = @ID and CodeType = @type and Code <> ''", new { user.ID, type = (int)VerifyCodeType.RegistVerify }).Single());
            // Three default friend groups are created, in this order.
            Assert.Equal(new[] { "好友", "同事", "家人" }, Get<FriendGroupService>().GetGroupsByUserId(user.ID).Select(g => g.GroupName));
            var auth = Get<AuthorizeService>().GetAuth(user.ID);
            // There is one privacy setting for each category from 1 to 7, and every one is public.
            Assert.Equal(Enumerable.Range(1, 7), auth.Select(a => a.Category));
            Assert.All(auth, a => Assert.Equal((int)PrivacyType.PUBLIC, a.Access));

            var messages = Get<MessageService>();
            // Registration sends one UsersMsg notice naming the user, and ToUsersMessage adds none
            // while that notice is unread.
            var notice = Assert.Single(messages.GetApproves(user.ID, 10, 0));
            Assert.Equal((byte)ApproveType.UsersMsg, notice.Type);
            Assert.Contains("新玩家", notice.Content);
            messages.ToUsersMessage(user);
            Assert.Single(messages.GetApproves(user.ID, 10, 0));

            // once the notice is read, the next call sends a new one
            messages.UpdateStatus(notice.ID, false);
            messages.ToUsersMessage(user);
            // GetApproveCountByToId counts the read notice too, giving 2.
            Assert.Equal(2, messages.GetApproveCountByToId(user.ID));
        }

        [Fact]
        public void SignInChecksTellAccountsApart()
        {
            var accounts = Get<AccountService>();
            var user = NewUser(Unique("登录"));
            var unknown = Unique("nobody") + "@user.test";

            Assert.Equal(MembershipStatus.账户不存在, accounts.ValidateUser(unknown, "secret"));
            // A wrong password gets the same 账户不存在 answer as an unknown email.
            Assert.Equal(MembershipStatus.账户不存在, accounts.ValidateUser(user.Email, "wrong"));
            // With the right password the stored status comes back, which is how each status set
            // below is read.
            Assert.Equal(MembershipStatus.检验邮箱, accounts.ValidateUser(user.Email, "secret"));
            Sql<int>("update Users set Status = @status where ID = @ID", new { user.ID, status = (int)MembershipStatus.禁止登录 });
            Assert.Equal(MembershipStatus.禁止登录, accounts.ValidateUser(user.Email, "secret"));
            Sql<int>("update Users set Status = @status where ID = @ID", new { user.ID, status = (int)MembershipStatus.正常 });
            Assert.Equal(MembershipStatus.正常, accounts.ValidateUser(user.Email, "secret"));

            Assert.Equal(MembershipStatus.正常, accounts.ValidateMail(user.Email));
            Assert.Equal(MembershipStatus.账户不存在, accounts.ValidateMail(unknown));
            Assert.True(accounts.IsEmailAlreadyRegisted(user.Email));
            Assert.False(accounts.IsEmailAlreadyRegisted(unknown));
            Assert.True(accounts.ExistName(user.TrueName));
            // ExistName needs the whole name: the first four characters alone are not found.
            Assert.False(accounts.ExistName(user.TrueName.Substring(0, 4)));

            // ValidatePassword checks against the signed-in user, so SignIn must come first.
            SignIn(user);
            Assert.True(accounts.ValidatePassword("secret"));
            Assert.False(accounts.ValidatePassword("wrong"));
        }

        [Fact]
        public void PasswordsAndWelcomeGoOutByMail()
        {
            var accounts = Get<AccountService>();
            var user = NewUser("改密");
            var unknown = Unique("nobody") + "@user.test";

            // ChangePassword mails the new password to the account and leaves the status at 检验邮箱.
            Assert.True(accounts.ChangePassword(user.Email, "newsecret"));
            Assert.Equal(MembershipStatus.检验邮箱, accounts.ValidateUser(user.Email, "newsecret"));
            Assert.Contains("newsecret", Assert.Single(Mailbox.Sent(user.Email)).Body);
            Assert.False(accounts.ChangePassword(unknown, "x"));

            // ResetPassword sets a generated password and mails it; the regex below reads it back
            // from that mail.
            Assert.True(accounts.ResetPassword(user.Email));
            Assert.False(accounts.ResetPassword(unknown));
            accounts.RegisterSuccessToUserEmail(user.Email, "剑客");

            var mails = Mailbox.Sent(user.Email);
            var reset = mails.Single(m => m.Subject == "ono重置密码").Body;
            Assert.Contains("改密", reset);
            var password = Regex.Match(reset, "新密码是：(\\w+)").Groups[1].Value;
            Assert.Equal(MembershipStatus.检验邮箱, accounts.ValidateUser(user.Email, password));
            // Once reset, the password set by ChangePassword no longer works.
            Assert.Equal(MembershipStatus.账户不存在, accounts.ValidateUser(user.Email, "newsecret"));
            // The mail holds the plain password, not the stored Password value.
            Assert.DoesNotContain(accounts.GetAccountByEmail(user.Email, Load.None).Password, reset);
            Assert.Contains("<a href='http://localhost:8080/Account/ResetPassword/'>", reset);
            Assert.Contains("剑客", mails.Single(m => m.Subject == "ono注册成功提示!").Body);
            // Neither call sends any mail to an unknown address.
            Assert.Empty(Mailbox.Sent(unknown));
        }

        [Fact]
        public void ProfileAndContactUpdatesShowInTheAccount()
        {
            var accounts = Get<AccountService>();
            var user = NewUser();

            Assert.True(accounts.UpdateProfile(new AccountContract { ID = user.ID, Gender = "1", Hometown = "杭州", Birthday = new DateTime(1990, 5, 1) }));
            // The arguments come as value and display-flag pairs; for example 下棋 followed by false
            // hides the interests.
            accounts.UpdateProfile(user.ID, "开朗", true, "下棋", false, "魔兽", true, "摇滚", true, "三国", false, "英雄", true);
            // the short form keeps what it does not give
            Assert.True(accounts.UpdateProfile(new AccountContract { ID = user.ID, Website = "http://me.test" }));
            Assert.True(accounts.UpdateContact(user.ID, "西湖路", true, "0571", false, "139", true, "12345", true, "me@msn.test", false));
            // UpdateBaseInfo reports success as the string "true", and an unknown user ID gives
            // "false".
            Assert.Equal("true", accounts.UpdateBaseInfo(user.ID, "2", true, new DateTime(1991, 2, 3), false, "白羊", true, "马", true, "O", true, "苏州", false, "高", true, "单身", true, "交友", true, "在线", true));
            Assert.Equal("false", accounts.UpdateBaseInfo(-1, "2", true, DateTime.Today, true, "", true, "", true, "", true, "", true, "", true, "", true, "", true, "", true));
            // Afterwards only AvatarUpdateTime is checked, read straight from the repository.
            accounts.UpdateUserLogo(user.ID);

            var profile = accounts.GetProfileInfo(user.ID);
            Assert.Equal("开朗", profile.Character);
            Assert.False(profile.IsInterestsDisplay);
            Assert.Equal("http://me.test", profile.Website);
            Assert.Equal("0571", accounts.GetContact(user.ID).PhoneNumber);
            var account = accounts.GetAccountByID(user.ID);
            Assert.Equal("2", account.Gender);
            Assert.Equal("苏州", account.Hometown);
            // The later UpdateBaseInfo values win over those from UpdateProfile for gender,
            // hometown and birthday.
            Assert.False(account.IsHometownDisplay);
            Assert.Equal(new DateTime(1991, 2, 3), account.Birthday);
            Assert.Equal("白羊", account.Constellation);
            Assert.Equal("12345", account.QQ);
            Assert.NotNull(Get<IAccountRepository>().GetSingleById(user.ID).AvatarUpdateTime);
        }

        [Fact]
        public void AccountsAreFoundByEmailIdNameCityAndSex()
        {
            var accounts = Get<AccountService>();
            var name = Unique("查找");
            var first = NewUser(name + "甲");
            var second = NewUser(name + "乙");
            var third = NewUser("别人");
            foreach (var user in new[] { first, second, third })
            {
                // All three users share the unique hometown, and only third has gender 0, so the
                // sex filter can tell them apart.
                accounts.UpdateProfile(new AccountContract { ID = user.ID, Hometown = name, Gender = user == third ? "0" : "1" });
            }

            Assert.Equal(first.ID, accounts.GetAccountByEmail(first.Email, Load.None).ID);
            Assert.Null(accounts.GetAccountByEmail(Unique("x") + "@user.test", Load.None));
            Assert.Equal(name + "甲", accounts.GetAccountByID(first.ID).TrueName);
            Assert.Equal(name + "乙", accounts.GetTrueNameByUserId(second.ID));
            // Name search matches the unique prefix in ID order, and start index 1 skips the first
            // match.
            Assert.Equal(new[] { first.ID, second.ID }, accounts.GetAccountsByName(name, 0, 10).Select(a => a.ID));
            Assert.Equal(new[] { second.ID }, accounts.GetAccountsByName(name, 1, 10).Select(a => a.ID));
            // The Load overload needs the whole name, so the bare prefix on the next line finds
            // nothing.
            Assert.Equal(new[] { first.ID }, accounts.GetAccountsByName(name + "甲", Load.Base).Select(a => a.ID));
            Assert.Empty(accounts.GetAccountsByName(name, Load.Base));
            Assert.Equal(2, accounts.GetAccountCountByBasicInfo(name, 1));
            // The arguments are hometown, gender, start index and count: two users have gender 1,
            // and index 1 returns the second.
            Assert.Equal(new[] { second.ID }, accounts.GetAccountsByBasicInfo(name, 1, 1, 10).Select(a => a.ID));
            Assert.Equal(new[] { third.ID }, accounts.GetAccountsByBasicInfo(name, 0, 0, 10).Select(a => a.ID));

            SignIn(first);
            // A user with no game role gets null; after CreateRole, which runs as the signed-in
            // user, the role name comes back.
            Assert.Null(accounts.GetRoleNameByUserId(first.ID));
            Get<RoleService>().CreateRole("查找角色", first.ID, 0, 0, null, "");
            Assert.Equal("查找角色", accounts.GetRoleNameByUserId(first.ID));
            // Between two and six accounts come back, and the signed-in user is not among them.
            var random = accounts.GetRandomAccount();
            Assert.InRange(random.Count, 2, 6);
            Assert.DoesNotContain(random, a => a.ID == first.ID);
        }

        [Fact]
        public void PresenceMoodRssAndGameAreStored()
        {
            var accounts = Get<AccountService>();
            var user = NewUser();

            accounts.UpdateOnline(user.ID, false);
            Assert.False(accounts.GetAccountByID(user.ID).IsOnline);
            // LastLoginDate is moved into the past so that the update is visible.
            Sql<int>("update Users set LastLoginDate = '2000-01-01' where ID = @ID", new { user.ID });
            accounts.UpdateLastLoginDate(user.ID);
            Assert.True(accounts.GetAccountByID(user.ID).LastLoginDate > DateTime.Now.AddMinutes(-5));

            var status = accounts.AddStatus(user.ID, "开心");
            var account = accounts.GetAccountByID(user.ID);
            Assert.Equal("开心", account.StatusSetting);
            // The account's StatusSetting and UpdateStatusTime follow the stored UserStatus row,
            // to within a second.
            Assert.InRange(account.UpdateStatusTime, status.UpdateTime.AddSeconds(-1), status.UpdateTime.AddSeconds(1));
            Assert.Equal("开心", Sql<string>("select Content from UserStatus where ID = @ID and UserId = @UserId", status).Single());

            accounts.UpdateUserRssAddress(user.ID, "http://rss.test/feed", "rss");
            account = accounts.GetAccountByID(user.ID);
            Assert.Equal("http://rss.test/feed", account.RssAddress);
            Assert.Equal("rss", account.BlogSource);

            // The game row is inserted directly, and the map row copies its name and icon.
            var gameId = Sql<int>("insert into Game (Name, GameIcon) values ('问道', 'wd.png') returning ID").Single();
            accounts.AddUserGameMapInfo(user.ID, gameId);
            Assert.Equal("问道wd.png", Sql<string>("select GameName || GameIcon from UserGameMap where UserId = @ID and GameId = @gameId", new { user.ID, gameId }).Single());
        }
    }
}
