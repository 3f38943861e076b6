/*
 * Tests for SearchService. Every name is built around a Unique tag, so the counts and lists match
 * only the rows made here. The tests check counts per SourceType and per server, name matching,
 * result order, and paging by start index and count. The people test also checks that each found
 * account's IsFriend flag is set relative to the signed-in visitor, and that every flag is false
 * once nobody is signed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessServices;
using RenneDor.Dornevik.DataProvider.Enumeration;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    public class SearchTests : GuildTest
    {
        public SearchTests(ServicesFixture fixture) : base(fixture) { }

        [Fact]
        public void GuildsGamesAndServersAreFoundAndCountedByName()
        {
            // The tag is placed at the start of some names and at the end of others, so the counts
            // show that a match can fall anywhere in a name.
            var tag = Unique("搜");
            var game = NewGame("G" + tag);
            var other = NewGame(Unique("别"));
            var s1 = NewServer(game, "S" + tag);
            var s2 = NewServer(game, Unique("区"));
            var s3 = NewServer(other, tag + "S");
            NewUser("P" + tag);
            var founder = SignIn(NewUser(tag + "P"));
            var o1 = NewGuild("O" + tag, game, s1);
            var o2 = NewGuild(tag + "O", other, s3);
            var search = Get<SearchService>();

            // Person counts the two tagged users, Org counts both guilds, and Game counts only
            // game. GameServer counts three: s1 and s3 by their own names, and s2, whose name
            // lacks the tag but whose game is the tagged one.
            Assert.Equal(2, search.GetTotalCount(tag, SourceType.Person));
            Assert.Equal(2, search.GetTotalCount(tag, SourceType.Org));
            Assert.Equal(1, search.GetTotalCount(tag, SourceType.Game));
            Assert.Equal(3, search.GetTotalCount(tag, SourceType.GameServer));
            Assert.Equal(0, search.GetTotalCount(tag, SourceType.Blog));
            // The overload taking a server ID counts the guilds on that server; only o2 was made
            // on s3.
            Assert.Equal(1, search.GetTotalCount(s3));
            // Guilds come back in creation order with Creator filled in; both were made while
            // founder was signed in.
            var byName = search.GetOrgList(tag, 0, 10);
            Assert.Equal(new[] { o1.ID, o2.ID }, byName.Select(o => o.ID));
            Assert.All(byName, o => Assert.Equal(founder.TrueName, o.Creator.TrueName));
            // Paging takes a start index and then a count, so start 1 with count 1 skips o1.
            Assert.Equal(new[] { o2.ID }, search.GetOrgList(tag, 1, 1).Select(o => o.ID));
            var onServer = Assert.Single(search.GetOrgList(s3, 0, 10));
            Assert.Equal(o2.ID, onServer.ID);
            Assert.Equal(founder.ID, onServer.Creator.ID);
            Assert.Equal(new[] { game }, search.GetGameByName(tag, 0, 10).Select(g => g.ID));
            Assert.Equal(new[] { s1, s2, s3 }, search.GetServerByName(tag, 0, 10).Select(s => s.ID));
            // The same paging over servers s1, s2, s3 gives only s2.
            Assert.Equal(new[] { s2 }, search.GetServerByName(tag, 1, 1).Select(s => s.ID));
        }

        [Fact]
        public void PeopleAreFoundByNameOrProfileAndMarkedAsTheVisitorsFriends()
        {
            var tag = Unique("人");
            var city = Unique("杭州");
            var friend = NewUser("友" + tag);
            var stranger = NewUser("陌" + tag);
            var woman = NewUser("她");
            var accounts = Get<AccountService>();
            // All three accounts share one unique city. woman gets sex "2" and the others "1", so
            // the sex filter below leaves her out.
            foreach (var person in new[] { friend, stranger, woman })
            {
                var sex = person == woman ? "2" : "1";
                accounts.UpdateBaseInfo(person.ID, sex, true, DateTime.Today, true, "", true, "", true, "", true, city, true, "", true, "", true, "", true, "", true);
            }
            // The visitor signs in only after the profiles are set, and becomes a friend of friend
            // alone.
            var me = SignIn(NewUser("我"));
            Get<FriendService>().AddFriend(me.ID, friend.ID);
            Get<FriendService>().Through(friend.ID, me.ID, "");
            var search = Get<SearchService>();
            // Sorts by ID and labels each account as friend or stranger followed by its IsFriend
            // flag, so one string checks both who was found and their flags.
            Func<List<AccountContract>, string> marks = list => string.Join(",", list.OrderBy(a => a.ID).Select(a => (a.ID == friend.ID ? "友" : "陌") + a.IsFriend));

            // City plus sex value 1 finds friend and stranger but not woman.
            Assert.Equal(2, search.GetTotalCount(city, 1));
            Assert.Equal("友True,陌False", marks(search.GetAccountsByName(tag, 0, 10)));
            Assert.Equal("友True,陌False", marks(search.GetAccountsByBasicInfo(city, 1, 0, 10)));
            // Clearing the session user keeps the same accounts in the results but turns every
            // IsFriend flag false.
            Get<ContextService>().User = null;
            Assert.Equal("友False,陌False", marks(search.GetAccountsByName(tag, 0, 10)));
            Assert.Equal("友False,陌False", marks(search.GetAccountsByBasicInfo(city, 1, 0, 10)));
        }
    }
}
