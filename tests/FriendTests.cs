/*
 * Tests FriendService's request, confirm and delete cycle, filtered and paged friend lists, and
 * invitation mail. A request only counts as a friendship after the other user calls Through while
 * signed in. The JoinFriend feed it creates is checked for role names and user links. Invitations
 * are checked through the captured Mailbox.
 */
using System;
using System.Linq;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.BusinessServices;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    public class FriendTests : ServiceTest
    {
        public FriendTests(ServicesFixture fixture) : base(fixture) { }

        /// <summary>Gives the user a game role with plain SQL, without signing in as RoleService needs, and returns the account as it now loads.</summary>
        internal static AccountContract WithRole(AccountService accounts, AccountContract account, string roleName)
        {
            Sql<int>("insert into GameRole (userId, RoleName) values (@ID, @roleName)", new { account.ID, roleName });
            return accounts.GetAccountByID(account.ID);
        }

        /// <summary>from asks, to confirms as the signed-in user.</summary>
        private void MakeFriends(AccountContract from, AccountContract to)
        {
            var friends = Get<FriendService>();
            friends.AddFriend(from.ID, to.ID);
            // SignIn switches the session user for the rest of the test, so later calls run as
            // `to`.
            SignIn(to);
            friends.Through(to.ID, from.ID, "");
        }

        [Fact]
        public void RequestThroughAndDeleteMakeAndEndAFriendshipBothWays()
        {
            var friends = Get<FriendService>();
            var accounts = Get<AccountService>();
            var asker = WithRole(accounts, NewUser("请求者"), "剑客");
            var friend = WithRole(accounts, NewUser("确认者"), "法师");

            friends.AddFriend(asker.ID, friend.ID);
            // A repeated request is tolerated; afterwards the request exists only in the
            // asker-to-friend direction, and neither user is a friend yet.
            friends.AddFriend(asker.ID, friend.ID);
            Assert.True(friends.Exist(asker.ID, friend.ID));
            Assert.False(friends.Exist(friend.ID, asker.ID));
            Assert.False(friends.IsFriend(asker.ID, friend.ID));
            Assert.Empty(friends.GetFriendsByUserID(asker.ID));

            SignIn(friend);
            // Confirms with a message, after which the friendship holds in both directions and a
            // null filter counts it once.
            friends.Through(friend.ID, asker.ID, "你好");
            Assert.True(friends.IsFriend(asker.ID, friend.ID));
            Assert.True(friends.IsFriend(friend.ID, asker.ID));
            Assert.Equal(1, friends.GetFriendsCount(asker.ID, null));
            Assert.Equal(asker.ID, Assert.Single(friends.GetFriendsByUserID(friend.ID)).ID);

            var feed = Get<FeedService>().FindAllFeeds(friend.ID).Single(f => f.Type == FeedType.JoinFriend);
            // Text lists the confirmer first, as a link to that user's page labelled with the role
            // name, then the asker.
            Assert.Equal("<a href='/user/?userID=" + friend.ID + "'>法师</a> 和 <a href='/user/?userID=" + asker.ID + "'>剑客</a> 成为了好友", feed.Content);
            Assert.Equal("法师", feed.FromUserTrueName);
            // The same feed row reaches the asker's timeline.
            Assert.Contains(Get<FeedService>().FindAllFeeds(asker.ID), f => f.Id == feed.Id);

            // Deleting from one side ends the friendship both ways and also removes the request
            // record.
            friends.Delete(friend.ID, asker.ID);
            Assert.False(friends.IsFriend(asker.ID, friend.ID));
            Assert.False(friends.IsFriend(friend.ID, asker.ID));
            Assert.False(friends.Exist(asker.ID, friend.ID));
        }

        [Fact]
        public void FriendListsFilterByNameAndPage()
        {
            var friends = Get<FriendService>();
            var owner = NewUser("主人");
            var zhang = NewUser("张三");
            var li = NewUser("李四");
            var zhangFei = NewUser("张飞");
            // Each call makes the second user confirm; the owner asks twice and is asked once.
            MakeFriends(owner, zhang);
            MakeFriends(li, owner);
            MakeFriends(owner, zhangFei);
            // A pending request whose name also contains "张" must not appear in any list or count
            // below.
            friends.AddFriend(owner.ID, NewUser("张请求").ID);

            // Friends are ordered newest friendship first, whichever side asked.
            Assert.Equal(new[] { zhangFei.ID, li.ID, zhang.ID }, friends.GetFriendsByUserID(owner.ID).Select(f => f.ID));
            Assert.Equal(new[] { zhangFei.ID, zhang.ID }, friends.GetFriendsByUserID(owner.ID, "张").Select(f => f.ID));
            // Skip 1, take up to 5.
            Assert.Equal(new[] { li.ID, zhang.ID }, friends.GetFriendsByUserID(owner.ID, 1, 5).Select(f => f.ID));
            Assert.Equal(new[] { zhang.ID }, friends.GetFriendsByUserID(owner.ID, "张", 1, 5).Select(f => f.ID));
            // An empty name filter behaves like none.
            Assert.Equal(new[] { zhangFei.ID }, friends.GetFriendsByUserID(owner.ID, "", 0, 1).Select(f => f.ID));
            Assert.Equal(3, friends.GetFriendsCount(owner.ID, ""));
            Assert.Equal(2, friends.GetFriendsCount(owner.ID, "张"));
        }

        [Fact]
        public void InviteMailsEachAddressFromTheSessionUser()
        {
            var user = SignIn(NewUser("邀请人"));
            // Random local parts keep the addresses unique across runs, because Mailbox keeps mail
            // by address.
            var names = Enumerable.Range(0, 3).Select(i => Guid.NewGuid().ToString("N")).ToArray();

            // The "email" type splits on the ASCII ';' and the full-width '，'.
            Assert.True(Get<FriendService>().Invite(names[0] + "@x.test;" + names[1] + "@x.test，" + names[2] + "@x.test", "email"));
            // The "qq" type takes bare numbers split on the full-width '；' and mails each at
            // qq.com.
            Assert.True(Get<FriendService>().Invite(names[0] + "；" + names[1], "qq"));

            foreach (var address in names.Select(n => n + "@x.test").Concat(new[] { names[0] + "@qq.com", names[1] + "@qq.com" }))
            {
                var mail = Assert.Single(Mailbox.Sent(address));
                // Every mail links back to the signed-in inviter and names them.
                Assert.Contains("/user/?userID=" + user.ID + "'>邀请人</a>", mail.Body);
            }
        }
    }
}
